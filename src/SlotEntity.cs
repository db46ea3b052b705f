/// <summary>
/// An item as the server sends it; a new array holds empty entries (iID 0).
/// </summary>
public struct sItemBase {
	public int iID;
	public int iType;
	public int iOpt;
}

public struct sNano {
	public int iID;
	public int iSkillID;
}

public struct sItemHead {
	public int iItemTableID;
	public int iItemType;
}

//===========================================================================
/// <summary>
/// One filled slot of a row: the item it holds and where it stands.
/// </summary>
//===========================================================================
public class OCSlotEntity {
 protected int iSlotType = 0;
 public int SlotType { get { return iSlotType; } set { iSlotType = value;} }

 protected int iRow = 0;
 protected int iColum = 0;
 protected int iCondition = 0;
 public sItemHead Item;

	public void SetSlotPos(int iRow, int iColum) {
		this.iRow = iRow;
		this.iColum = iColum;
	}

	public int SetItemBase(sItemBase itemBase) {
		return SetItemBase(itemBase, 0);
	}

	public int SetItemBase(sItemBase itemBase, int iCondition) {
		Item.iItemTableID = itemBase.iID;
		Item.iItemType = itemBase.iType;
		this.iCondition = iCondition;
		return 0;
	}
}
