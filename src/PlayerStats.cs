/// <summary>
/// The player's damage by target type: Inventory sets the bare-hand values, ItemSource compares them
/// with each object's threshold, and Weapon raises them while it swings.
/// </summary>
public static class PlayerStats
{
    public static float PlayerRockDamage;
    public static float PlayerTreeDamage;
    public static float PlayerEnemyDamage;
}
