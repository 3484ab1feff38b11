/*
 * Selectable object that has a GameObject and a position, a settable selected flag, and a way to
 * mark a selection as pending.
 */
using UnityEngine;
using Apex.Common;
using Apex.Steering;
using Apex.WorldGeometry;

namespace Apex.Units
{
	public interface ISelectable : IGameObjectComponent, IPositioned
	{
		bool selected { get; set; }

		void MarkSelectPending(bool pending);
	}
}
