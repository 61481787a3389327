/// <summary>
/// One inventory entry: item ID, count held and type code. YKQDataEquip removes an entry once its
/// count falls to 0 or below.
/// </summary>
public class YKQDataEquipItem
{
	public int ID;

    public int count;

	public int type;

	public YKQDataEquipItem()
	{
	}
}
