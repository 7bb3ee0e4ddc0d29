/// <summary>
/// Lists the item kinds the backpack counts; SS_RoomOpener is the only one.
/// </summary>
public enum ItemType
{
    SS_RoomOpener
}
