/*
 * One page indicator dot, holding its page index and its fill object.
 */
using UnityEngine;

public class PaginationDot : MonoBehaviour
{
	public int Index;
	public GameObject Fill;
}
