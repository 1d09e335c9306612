/// <summary>
/// Plain field-only record for one item, which ItemSetting builds and copies field by field.
/// </summary>
public class ItemSettingBase
{
	public int itemNumber;

	public string itemName;

	public string itemText;

	public string itemImage;

	public string itemGetImage;

	public string face;

	public bool isSynthesis;

	public int synthesisNumber;

	public int completionNumber;
}
