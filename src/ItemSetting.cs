/*
 * Builds two tables of item definitions keyed by item ID 1 to 20, both filled when the component
 * is constructed. One table holds Japanese names and the other holds names for every other
 * language. GetItemData reads the static Initializer.language on each call and copies the matching
 * entry into a new ItemSettingBase, so callers get a separate record, not the stored entry. Image
 * names always come from the Japanese table, so both tables must keep the same keys: if a key is
 * missing from either table, the non-Japanese lookup throws.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemSetting : MonoBehaviour
{
	/// <summary>
	/// Item definitions for every language except Japanese. GetItemData reads every field from here
	/// except the two image names, which it takes from itemSetting instead.
	/// </summary>
	public Dictionary<int, ItemSettingBase> itemSetting_Overseas;

	/// <summary>
	/// Japanese item definitions. GetItemData reads every field from here for Japanese and the two
	/// image fields from here for all other languages, so a key that exists only in
	/// itemSetting_Overseas still throws.
	/// </summary>
	public Dictionary<int, ItemSettingBase> itemSetting;

	/// <summary>
	/// Both tables are built in the constructor, so they are filled once the component object
	/// exists and GetItemData does not depend on a Unity callback having run first.
	/// </summary>
	public ItemSetting()
	{
		// Dictionary.Add throws ArgumentException on a repeated key, so each new entry needs an
		// unused ID. In every entry here itemNumber equals its key, itemText and face are empty,
		// isSynthesis is false, and both synthesisNumber and completionNumber are -1.
		itemSetting_Overseas = new Dictionary<int, ItemSettingBase>();
		itemSetting_Overseas.Add(1, new ItemSettingBase
		{
			itemNumber = 1,
			itemName = "门的把手",
			itemText = string.Empty,
			itemImage = "Item_1",
			itemGetImage = "ItemGet_1",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		itemSetting_Overseas.Add(2, new ItemSettingBase
		{
			itemNumber = 2,
			itemName = "甜甜圈的卡片",
			itemText = string.Empty,
			itemImage = "Item_2",
			itemGetImage = "ItemGet_2",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		itemSetting_Overseas.Add(3, new ItemSettingBase
		{
			itemNumber = 3,
			itemName = "曲奇钥匙",
			itemText = string.Empty,
			itemImage = "Item_3",
			itemGetImage = "ItemGet_3",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		itemSetting_Overseas.Add(4, new ItemSettingBase
		{
			itemNumber = 4,
			itemName = "魔法的茶勺",
			itemText = string.Empty,
			itemImage = "Item_4",
			itemGetImage = "ItemGet_4",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		itemSetting_Overseas.Add(5, new ItemSettingBase
		{
			itemNumber = 5,
			itemName = "火柴棒",
			itemText = string.Empty,
			itemImage = "Item_5",
			itemGetImage = "ItemGet_5",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		itemSetting_Overseas.Add(6, new ItemSettingBase
		{
			itemNumber = 6,
			itemName = "点燃的火柴",
			itemText = string.Empty,
			itemImage = "Item_6",
			itemGetImage = "ItemGet_6",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		itemSetting_Overseas.Add(7, new ItemSettingBase
		{
			itemNumber = 7,
			itemName = "破损的扑克牌",
			itemText = string.Empty,
			itemImage = "Item_7",
			itemGetImage = "ItemGet_7",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		itemSetting_Overseas.Add(8, new ItemSettingBase
		{
			itemNumber = 8,
			itemName = "粉色的油漆",
			itemText = string.Empty,
			itemImage = "Item_8",
			itemGetImage = "ItemGet_8",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		itemSetting_Overseas.Add(9, new ItemSettingBase
		{
			itemNumber = 9,
			itemName = "色子",
			itemText = string.Empty,
			itemImage = "Item_9",
			itemGetImage = "ItemGet_9",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		itemSetting_Overseas.Add(10, new ItemSettingBase
		{
			itemNumber = 10,
			itemName = "钥匙的书",
			itemText = string.Empty,
			itemImage = "Item_10",
			itemGetImage = "ItemGet_10",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		itemSetting_Overseas.Add(11, new ItemSettingBase
		{
			itemNumber = 11,
			itemName = "螺丝刀",
			itemText = string.Empty,
			itemImage = "Item_11",
			itemGetImage = "ItemGet_11",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		itemSetting_Overseas.Add(12, new ItemSettingBase
		{
			itemNumber = 12,
			itemName = "奶壶",
			itemText = string.Empty,
			itemImage = "Item_12",
			itemGetImage = "ItemGet_12",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		// IDs 13, 14 and 15 share one display name in both tables and differ only in their image
		// names, so code that must tell them apart has to use the ID or the image, not the name.
		itemSetting_Overseas.Add(13, new ItemSettingBase
		{
			itemNumber = 13,
			itemName = "不思议的水壶",
			itemText = string.Empty,
			itemImage = "Item_13",
			itemGetImage = "ItemGet_13",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		itemSetting_Overseas.Add(14, new ItemSettingBase
		{
			itemNumber = 14,
			itemName = "不思议的水壶",
			itemText = string.Empty,
			itemImage = "Item_14",
			itemGetImage = "ItemGet_14",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		itemSetting_Overseas.Add(15, new ItemSettingBase
		{
			itemNumber = 15,
			itemName = "不思议的水壶",
			itemText = string.Empty,
			itemImage = "Item_15",
			itemGetImage = "ItemGet_15",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		// From ID 16 on, the image number runs one ahead of the key: 16 uses "Item_17" and 20 uses
		// "Item_21". No entry uses "Item_16", so image names cannot be built from the ID by adding
		// a prefix.
		itemSetting_Overseas.Add(16, new ItemSettingBase
		{
			itemNumber = 16,
			itemName = "黑桃的枪",
			itemText = string.Empty,
			itemImage = "Item_17",
			itemGetImage = "ItemGet_17",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		itemSetting_Overseas.Add(17, new ItemSettingBase
		{
			itemNumber = 17,
			itemName = "巨大钟表的分针",
			itemText = string.Empty,
			itemImage = "Item_18",
			itemGetImage = "ItemGet_18",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		itemSetting_Overseas.Add(18, new ItemSettingBase
		{
			itemNumber = 18,
			itemName = "刀和叉子",
			itemText = string.Empty,
			itemImage = "Item_19",
			itemGetImage = "ItemGet_19",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		itemSetting_Overseas.Add(19, new ItemSettingBase
		{
			itemNumber = 19,
			itemName = "悲伤的怀表",
			itemText = string.Empty,
			itemImage = "Item_20",
			itemGetImage = "ItemGet_20",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		itemSetting_Overseas.Add(20, new ItemSettingBase
		{
			itemNumber = 20,
			itemName = "玻璃发条",
			itemText = string.Empty,
			itemImage = "Item_21",
			itemGetImage = "ItemGet_21",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		// This table must carry the same keys 1 to 20 as the overseas one, because the
		// non-Japanese path of GetItemData indexes both. A call with 21 throws on either path.
		itemSetting = new Dictionary<int, ItemSettingBase>();
		itemSetting.Add(1, new ItemSettingBase
		{
			itemNumber = 1,
			itemName = "ドアの取手",
			itemText = string.Empty,
			itemImage = "Item_1",
			itemGetImage = "ItemGet_1",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		itemSetting.Add(2, new ItemSettingBase
		{
			itemNumber = 2,
			itemName = "ドーナツのカード",
			itemText = string.Empty,
			itemImage = "Item_2",
			itemGetImage = "ItemGet_2",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		itemSetting.Add(3, new ItemSettingBase
		{
			itemNumber = 3,
			itemName = "クッキーの鍵",
			itemText = string.Empty,
			itemImage = "Item_3",
			itemGetImage = "ItemGet_3",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		itemSetting.Add(4, new ItemSettingBase
		{
			itemNumber = 4,
			itemName = "魔法のティースプーン",
			itemText = string.Empty,
			itemImage = "Item_4",
			itemGetImage = "ItemGet_4",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		itemSetting.Add(5, new ItemSettingBase
		{
			itemNumber = 5,
			itemName = "マッチ棒",
			itemText = string.Empty,
			itemImage = "Item_5",
			itemGetImage = "ItemGet_5",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		itemSetting.Add(6, new ItemSettingBase
		{
			itemNumber = 6,
			itemName = "火のついたマッチ棒",
			itemText = string.Empty,
			itemImage = "Item_6",
			itemGetImage = "ItemGet_6",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		itemSetting.Add(7, new ItemSettingBase
		{
			itemNumber = 7,
			itemName = "破れたトランプ",
			itemText = string.Empty,
			itemImage = "Item_7",
			itemGetImage = "ItemGet_7",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		itemSetting.Add(8, new ItemSettingBase
		{
			itemNumber = 8,
			itemName = "ピンクのペンキ",
			itemText = string.Empty,
			itemImage = "Item_8",
			itemGetImage = "ItemGet_8",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		itemSetting.Add(9, new ItemSettingBase
		{
			itemNumber = 9,
			itemName = "サイコロ",
			itemText = string.Empty,
			itemImage = "Item_9",
			itemGetImage = "ItemGet_9",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		itemSetting.Add(10, new ItemSettingBase
		{
			itemNumber = 10,
			itemName = "鍵の本",
			itemText = string.Empty,
			itemImage = "Item_10",
			itemGetImage = "ItemGet_10",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		itemSetting.Add(11, new ItemSettingBase
		{
			itemNumber = 11,
			itemName = "ドライバー",
			itemText = string.Empty,
			itemImage = "Item_11",
			itemGetImage = "ItemGet_11",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		itemSetting.Add(12, new ItemSettingBase
		{
			itemNumber = 12,
			itemName = "ミルクピッチャー",
			itemText = string.Empty,
			itemImage = "Item_12",
			itemGetImage = "ItemGet_12",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		itemSetting.Add(13, new ItemSettingBase
		{
			itemNumber = 13,
			itemName = "不思議な水差し",
			itemText = string.Empty,
			itemImage = "Item_13",
			itemGetImage = "ItemGet_13",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		itemSetting.Add(14, new ItemSettingBase
		{
			itemNumber = 14,
			itemName = "不思議な水差し",
			itemText = string.Empty,
			itemImage = "Item_14",
			itemGetImage = "ItemGet_14",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		itemSetting.Add(15, new ItemSettingBase
		{
			itemNumber = 15,
			itemName = "不思議な水差し",
			itemText = string.Empty,
			itemImage = "Item_15",
			itemGetImage = "ItemGet_15",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		// Uses the same one-ahead image name as overseas ID 16, and this is the value that counts:
		// GetItemData shows the image names from this table in every language.
		itemSetting.Add(16, new ItemSettingBase
		{
			itemNumber = 16,
			itemName = "スペードの槍",
			itemText = string.Empty,
			itemImage = "Item_17",
			itemGetImage = "ItemGet_17",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		itemSetting.Add(17, new ItemSettingBase
		{
			itemNumber = 17,
			itemName = "巨大時計の長針",
			itemText = string.Empty,
			itemImage = "Item_18",
			itemGetImage = "ItemGet_18",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		itemSetting.Add(18, new ItemSettingBase
		{
			itemNumber = 18,
			itemName = "ナイフとフォーク",
			itemText = string.Empty,
			itemImage = "Item_19",
			itemGetImage = "ItemGet_19",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		itemSetting.Add(19, new ItemSettingBase
		{
			itemNumber = 19,
			itemName = "悲しい懐中時計",
			itemText = string.Empty,
			itemImage = "Item_20",
			itemGetImage = "ItemGet_20",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
		// Highest ID in either table. Adding item 21 means adding it to both dictionaries with
		// matching image names.
		itemSetting.Add(20, new ItemSettingBase
		{
			itemNumber = 20,
			itemName = "ガラスのゼンマイ",
			itemText = string.Empty,
			itemImage = "Item_21",
			itemGetImage = "ItemGet_21",
			face = string.Empty,
			isSynthesis = false,
			synthesisNumber = -1,
			completionNumber = -1
		});
	}

	/// <summary>
	/// Returns the definition for itemID in the current language. itemID must be a key in both
	/// tables (1 to 20 here); otherwise the Dictionary indexer throws KeyNotFoundException. Each
	/// field repeats the lookup, which only reads and changes nothing.
	/// </summary>
	public ItemSettingBase GetItemData(int itemID)
	{
		// A new object is filled field by field instead of returning the stored entry. A caller
		// that changes the result therefore leaves the tables untouched: setting its itemName does
		// not rename the item for later calls.
		ItemSettingBase itemSettingBase = new ItemSettingBase();
		// Only the exact ordinal string "Japanese" selects this branch. Any other value, including
		// different casing or null, falls through to the overseas table, since string == compares
		// ordinally and accepts null.
		if (Initializer.language == "Japanese")
		{
			// All nine fields come from itemSetting, so the Japanese result is a field-for-field
			// copy of the stored entry.
			itemSettingBase.itemNumber = itemSetting[itemID].itemNumber;
			itemSettingBase.itemName = itemSetting[itemID].itemName;
			itemSettingBase.itemText = itemSetting[itemID].itemText;
			itemSettingBase.itemImage = itemSetting[itemID].itemImage;
			itemSettingBase.itemGetImage = itemSetting[itemID].itemGetImage;
			itemSettingBase.face = itemSetting[itemID].face;
			itemSettingBase.isSynthesis = itemSetting[itemID].isSynthesis;
			itemSettingBase.synthesisNumber = itemSetting[itemID].synthesisNumber;
			itemSettingBase.completionNumber = itemSetting[itemID].completionNumber;
		}
		else
		{
			// Number, name, text, face and the synthesis and completion fields come from the
			// overseas table. For example, GetItemData(16) outside Japanese returns the overseas
			// name for ID 16 together with image "Item_17" from the Japanese table.
			itemSettingBase.itemNumber = itemSetting_Overseas[itemID].itemNumber;
			itemSettingBase.itemName = itemSetting_Overseas[itemID].itemName;
			itemSettingBase.itemText = itemSetting_Overseas[itemID].itemText;
			// Both image names are read from itemSetting, not itemSetting_Overseas. Editing image
			// names in the overseas table therefore changes nothing GetItemData returns.
			itemSettingBase.itemImage = itemSetting[itemID].itemImage;
			itemSettingBase.itemGetImage = itemSetting[itemID].itemGetImage;
			itemSettingBase.face = itemSetting_Overseas[itemID].face;
			itemSettingBase.isSynthesis = itemSetting_Overseas[itemID].isSynthesis;
			itemSettingBase.synthesisNumber = itemSetting_Overseas[itemID].synthesisNumber;
			itemSettingBase.completionNumber = itemSetting_Overseas[itemID].completionNumber;
		}
		// The result is never null: a bad ID throws before this point rather than yielding an
		// empty record.
		return itemSettingBase;
	}
}
