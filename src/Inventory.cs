/*
 * Holds resource entries. A type's count sums all of its entries, so entries of 3 and 4 give 7,
 * and a cost is met only when every line is met.
 */
using System;
using System.Linq;

[Serializable]
public class Inventory {
	public ResourceCost[] Resources = new ResourceCost[0];

	public int GetResourceCount(ResourceType type) {
		return Resources.Where(r => r.Type == type).Sum(r => r.Quantity);
	}

	public bool HasResources(ResourceCost[] cost) {
		return cost.All(c => GetResourceCount(c.Type) >= c.Quantity);
	}
}
