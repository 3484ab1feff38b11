/// <summary>
/// Product categories, with NONE as the first value, zero; ProductSubcategory follows the same
/// pattern.
/// </summary>
public enum ProductCategory
{
    NONE,
    GOLD,
    GEMS,
    KEYS,
    XP_BOOSTER,
    GOLD_BOOSTER,
    LOOT_BOOSTER,
    BOOSTER_PACKS,
    RAIDER,
    INVENTORY,
    STARTER_BUNDLE,
};

public enum ProductSubcategory
{
    NONE,
    XP,
    GOLD,
    LOOT,
    KEYS
}
