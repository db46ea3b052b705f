/*
 * Four slot containers, for inventory, nano, quest and bank, each keep a one-row grid of
 * OCSlotEntity references: 50 columns, or 119 for the bank. SetEntityArray walks an incoming
 * record array and calls SetEntity for each column. SetEntity clears the column for empty or
 * excluded records; otherwise it builds an entity tagged with its slot type and position and
 * passes the record to SetItemBase. The other methods report empty columns or search by item table
 * ID. In the inventory, quest and bank classes, GetSearchItem restarts the shared iNextPos cursor
 * and GetSearchItemNext continues from it, so a fresh scan must begin with GetSearchItem.
 */
using UnityEngine;
using System;

//===========================================================================
/// <summary>
/// 가방 슬롯 엔트리
/// </summary>
//===========================================================================
public class OCInventorySlot {
 /// <summary>
 /// Search cursor shared by GetSearchItem and GetSearchItemNext. The NextPos setter lets callers
 /// move the point where the next GetSearchItemNext resumes.
 /// </summary>
 protected int iNextPos = 0;
 public int NextPos { get { return iNextPos; } set { iNextPos = value;} }

/// <summary>
/// Only row 0 exists, so any other iRow throws IndexOutOfRangeException in every method below.
/// </summary>
[NonSerialized]public OCSlotEntity[ , ] m_Slot = new OCSlotEntity[1,50];


	public OCSlotEntity GetEntity(int iRow, int iColum) { return m_Slot[iRow,iColum];	}
	
	/// <summary>
	/// Returns a new array holding the same entity references. Replacing its elements leaves the
	/// grid unchanged, but changing an entity through it changes the grid's entity.
	/// </summary>
	public OCSlotEntity[] GetEntityArray(int iRow) {

		OCSlotEntity[] entity = new OCSlotEntity[50];

		for( int i=0; i<50;i++) {
			entity[i] = m_Slot[iRow,i];		// 나누어준다.--;
		}
		return entity;
	}

	/// <summary>
	/// Returns 1 when the column is cleared, for example iID 0, or a WEAR record with iOpt 0.
	/// Otherwise it returns whatever SetItemBase returns for the new entity.
	/// </summary>
	public int SetEntity(int iRow, int iColum, sItemBase itemBase) {

		//; 미장착 장착뽀옵창일때는 객체 파괴
		if( itemBase.iType == (int)ITEM_TYPE.WEAR && itemBase.iOpt == 0) {
			m_Slot[iRow,iColum] = null;
			return 1;
		}
		if(itemBase.iID == 0) {
			m_Slot[iRow,iColum] = null;
			return 1;

		}
		m_Slot[iRow,iColum] = new OCSlotEntity();
		m_Slot[iRow,iColum].SlotType = (int)SLOTTYPE.INVENTORY;
		m_Slot[iRow, iColum].SetSlotPos(iRow, iColum); 
		return 	m_Slot[iRow,iColum].SetItemBase(itemBase);
	}


	/// <summary>
	/// aInven needs at least iSize elements, and iSize may be at most 50. The method always returns
	/// 0, whatever each slot's result was.
	/// </summary>
	public int SetEntityArray(int iRow, int iSize, sItemBase[] aInven) {

		for(int i=0; i<iSize;i++) {
			// A positive result from SetEntity, from an unworn WEAR item, an iID of 0 or from
			// SetItemBase, leaves the slot null. Slots at index iSize and above are not touched
			// and keep their old contents.
			if(SetEntity(iRow, i, aInven[i] ) > 0) {
				m_Slot[iRow,i] = null;
			}
		}
	
		return 0;
	}

	// 빈 슬롯이 몇개있는지 체크한다.
	public int GetEmptySlotNums(int iRow, System.Collections.ArrayList list) {
		
		// The list is only appended to, never cleared, so pass an empty one. Example: if columns 3
		// and 7 are the only nulls, it returns 2 and adds 3 and 7.
		int iCount = 0;

		for( int i=0; i<50; ++i) {
			if(m_Slot[iRow,i] == null) {
				iCount++;
				list.Add(i);
			}
		}
		return iCount;
	}
	/// <summary>
	/// Returns the lowest empty column, or -1 when all 50 are filled.
	/// </summary>
	public int GetEmptySlot(int iRow) {

		for( int i=0; i<50; ++i) {
			if(m_Slot[iRow,i] == null) {

				return i;
			}
		}
		return -1;
		
	}

	/// <summary>
	/// A hit needs both the table ID and the item type to match. On a miss iNextPos becomes -1, so
	/// a following GetSearchItemNext scans from column 0.
	/// </summary>
	public int GetSearchItem(int iRow,int iItemTableNum, int iItemType) {

		iNextPos = -1;
		for( int i=0; i<50; ++i) {
			if(m_Slot[iRow,i] != null) {
				sItemHead head = m_Slot[iRow,i].Item;
				if(head.iItemTableID == iItemTableNum) {
					if(m_Slot[iRow,i].Item.iItemType == iItemType) {
						iNextPos = i;
						return iNextPos;
					}
				}
			}
		}
		return iNextPos;
   }
   /// <summary>
   /// On a miss it returns -1 but leaves iNextPos where it was. Example with matches at 4 and 9:
   /// GetSearchItem gives 4, Next gives 9, then Next gives -1 on every later call until the cursor
   /// is reset.
   /// </summary>
   public int GetSearchItemNext(int iRow,int iItemTableNum, int iItemType) {

   	  for( int i=iNextPos+1; i<50; ++i) {
			if(m_Slot[iRow,i] != null) {
				sItemHead head = m_Slot[iRow,i].Item;
				if(head.iItemTableID == iItemTableNum) {
					if(m_Slot[iRow,i].Item.iItemType == iItemType) {
						iNextPos = i;
						return iNextPos;
					}
				}
			}
		}
		return -1;
   }  
}


//===========================================================================
/// <summary>
/// 나노 슬롯 엔트리
/// </summary>
//===========================================================================

public class OCNanoSlot {
 protected int iNextPos = 0;

 /// <summary>
 /// Same one-row, 50-column layout as the inventory grid.
 /// </summary>
 protected OCSlotEntity[ , ] m_Slot = new OCSlotEntity[1,50];
 // One column more than m_Slot, for the preview stored at iColum+1.
 protected sNano[ , ] m_Nano = new sNano[1,51];


	public OCSlotEntity     GetEntity(int iRow, int iColum) { return m_Slot[iRow,iColum];	}

	public OCSlotEntity[]	GetEntityArray(int iRow) {

		OCSlotEntity[] entity = new OCSlotEntity[50];
		for( var  i =0; i< 50;i++) {

			entity[i] = m_Slot[iRow,i];
		}
		return entity;
	}

	/// <summary>
	/// Converts the sNano to an sItemBase: iOpt carries the skill ID and the type is NANO. Unlike
	/// the inventory, there is no WEAR check, only the iID test. The preview copy is stored only
	/// for non-empty records, so a cleared column keeps its old m_Nano entry.
	/// </summary>
	public int SetEntity(int iRow, int iColum, sNano nanoBase, int iCondition) {

		

		sItemBase itembase = new sItemBase();
		
		//; sNano 구조체를 sItembase 구조체로 바꾼다
		itembase.iID		= nanoBase.iID; 
		itembase.iOpt		= nanoBase. iSkillID;
		itembase.iType		= (int)ITEM_TYPE.NANO;

		if(itembase.iID == 0) {
			m_Slot[iRow,iColum] = null;
			return 1;
		}
		
		m_Slot[iRow,iColum] = new OCSlotEntity();
		m_Slot[iRow,iColum].SlotType = (int)SLOTTYPE.NANO;
		// Preview data is stored one column to the right of the slot, matching the i+1 offset in
		// SetEntityArray.
		m_Nano[iRow,iColum+1] = nanoBase;		// 나노 미리보기 때문에 넣어준다
		m_Slot[iRow, iColum].SetSlotPos(iRow, iColum);
		return m_Slot[iRow,iColum].SetItemBase(itembase, iCondition);
	}

	/// <summary>
	/// Reads aNanoBank from index 1, so the array needs iSize+1 elements and element 0 is skipped.
	/// Example: iSize 3 fills columns 0 to 2 from elements 1 to 3, whose previews land in m_Nano
	/// columns 1 to 3.
	/// </summary>
	public int SetEntityArray(int iRow, int iSize, sNano[] aNanoBank) {

		for(int i=0; i<iSize;i++) {
			if(SetEntity(iRow, i, aNanoBank[i+1],0 ) > 0) {
				m_Slot[iRow,i] = null;
			}
		}
	
		return 0;
	}

	// 빈 슬롯이 몇개있는지 체크한다.
	public int GetEmptySlotNums(int iRow, System.Collections.ArrayList list) {
		
		var iCount = 0;

		for( var i=0; i<50; ++i) {
			if(m_Slot[iRow,i] == null) {
				iCount++;
				list.Add(i);
			}
		}
		return iCount;
	}
	public int GetEmptySlot(int iRow) {

		for( var i=0; i<50; ++i) {
			if(m_Slot[iRow,i] == null) {
				return i;
			}
		}
		return -1;
		
	}

	/// <summary>
	/// Matches on the table ID alone. This class has no GetSearchItemNext, so iNextPos is only
	/// written here.
	/// </summary>
	public int GetSearchItem(int iRow,int iItemTableNum) {

		iNextPos = -1;

		for( var i=0; i<50; ++i) {
			if(m_Slot[iRow,i] != null) {
				if(m_Slot[iRow,i].Item.iItemTableID == iItemTableNum) {
					iNextPos = i;
					return iNextPos;
				}
			}
		}
		return iNextPos;
   }
}



//===========================================================================
/// <summary>
/// 퀘스트 슬롯 엔트리
/// </summary>
//===========================================================================
public class OCQuestSlot {
 protected int iNextPos = 0;
 protected OCSlotEntity[ , ] m_Slot = new OCSlotEntity[1,50];


	public OCSlotEntity     GetEntity(int iRow, int iColum) { return m_Slot[iRow,iColum];	}
	public OCSlotEntity[]	GetEntityArray(int iRow) {

		OCSlotEntity[] entity = new OCSlotEntity[50];

		for( int i=0; i<50;i++) {
			entity[i] = m_Slot[iRow,i];
		}
		return entity;
	}

	/// <summary>
	/// Same rules as the inventory SetEntity, including the WEAR check, but tags the entity as
	/// QUEST.
	/// </summary>
	public int SetEntity(int iRow, int iColum, sItemBase itemBase) {

		//; 미장착 장착뽀옵창일때는 객체 파괴
		if( itemBase.iType == (int)ITEM_TYPE.WEAR && itemBase.iOpt == 0) {
			m_Slot[iRow,iColum] = null;
			return 1;
		}

		if(itemBase.iID == 0) {
			m_Slot[iRow,iColum] = null;
			return 1;

		}

		m_Slot[iRow,iColum] = new OCSlotEntity();
		m_Slot[iRow,iColum].SlotType = (int)SLOTTYPE.QUEST;
		m_Slot[iRow, iColum].SetSlotPos(iRow, iColum); 
		return m_Slot[iRow,iColum].SetItemBase(itemBase);
	}

	/// <summary>
	/// aQuest needs at least iSize elements, and iSize may be at most 50.
	/// </summary>
	public int SetEntityArray(int iRow, int iSize, sItemBase[] aQuest) {

		for(int i=0; i<iSize;i++) {
			if(SetEntity(iRow, i, aQuest[i]) > 0) {
				m_Slot[iRow,i] = null;
			}
		}
	
		return 0;
	}

	// 빈 슬롯이 몇개있는지 체크한다.
	public int GetEmptySlotNums(int iRow, System.Collections.ArrayList list) {
		
		int iCount = 0;

		for( int i=0; i<50; ++i) {
			if(m_Slot[iRow,i] == null) {
				iCount++;
				list.Add(i);
			}
		}
		return iCount;
	}
	public int GetEmptySlot(int iRow) {

		for( int i=0; i<50; ++i) {
			if(m_Slot[iRow,i] == null) {
				return i;
			}
		}
		return -1;
	}

	public int GetSearchItem(int iRow,int iItemTableNum, int iItemType) {

		iNextPos = -1;

		for( int i=0; i<50; ++i) {
			if(m_Slot[iRow,i] != null) {
				sItemHead head = m_Slot[iRow,i].Item;
				if(head.iItemTableID == iItemTableNum) {
					if(m_Slot[iRow,i].Item.iItemType == iItemType) {
						iNextPos = i;
						return iNextPos;
					}
				}
			}
		}
		return iNextPos;
   }
   /// <summary>
   /// Resumes after iNextPos and keeps the cursor on a miss, as in the inventory version.
   /// </summary>
   public int GetSearchItemNext(int iRow,int iItemTableNum, int iItemType) {

   	  for( int i=iNextPos+1; i<50; ++i) {
			if(m_Slot[iRow,i] != null) {
				sItemHead head = m_Slot[iRow,i].Item;
				if(head.iItemTableID == iItemTableNum) {
					if(m_Slot[iRow,i].Item.iItemType == iItemType) {
						iNextPos = i;
						return iNextPos;
					}
				}
			}
		}
		return -1;
   }  
}



//===========================================================================
/// <summary>
/// 은행 슬롯 엔트리
/// </summary>
//===========================================================================
public class OCBankSlot {

	protected int iNextPos = 0;
	public int NextPos { get { return iNextPos; }set { iNextPos = value; }}

	/// <summary>
	/// 119 columns, so every loop and copy in this class uses 119 rather than 50.
	/// </summary>
	[NonSerialized] public OCSlotEntity[ , ] m_Slot = new OCSlotEntity[1,119];

	public OCSlotEntity     GetEntity(int iRow, int iColum) { return m_Slot[iRow,iColum];	}
	public OCSlotEntity[]	GetEntityArray(int iRow) {

		OCSlotEntity[] entity = new OCSlotEntity[119];

		for( int i=0; i<119;i++) {
			entity[i] = m_Slot[iRow,i];
		}
		return entity;
	}

	/// <summary>
	/// Logs every call. Clearing is triggered by type BANK with iOpt 0 instead of WEAR, or by iID
	/// 0. Either case returns 1.
	/// </summary>
	public int SetEntity(int iRow, int iColum, sItemBase itemBase) {

		Logger.Log ("bank SetEntity");
		//; 미장착 장착뽀옵창일때는 객체 파괴
		if( itemBase.iType == (int)ITEM_TYPE.BANK && itemBase.iOpt == 0) {
			m_Slot[iRow,iColum] = null;

			return 1;
		}

		if(itemBase.iID == 0) {
			m_Slot[iRow,iColum] = null;
			return 1;
		}

		m_Slot[iRow,iColum] = new OCSlotEntity();
		m_Slot[iRow,iColum].SlotType = (int)SLOTTYPE.BANK;
		m_Slot[iRow, iColum].SetSlotPos(iRow, iColum); 

		return m_Slot[iRow,iColum].SetItemBase(itemBase);
	}


	/// <summary>
	/// aBank needs at least iSize elements, and iSize may be at most 119. The method always returns
	/// 0.
	/// </summary>
	public int SetEntityArray(int iRow, int iSize, sItemBase[] aBank) {

		for(int i=0; i<iSize;i++) {
			if(SetEntity(iRow, i, aBank[i] ) > 0) {
				m_Slot[iRow,i] = null;
			}
		}
	
		return 0;
	}

	// 빈 슬롯이 몇개있는지 체크한다.
	public int GetEmptySlotNums(int iRow, System.Collections.ArrayList list) {
		
		// Counts and lists every null column among the 119, appending to the caller's list.
		int iCount = 0;

		for( int i=0; i<119; ++i) {
			if(m_Slot[iRow,i] == null) {
				iCount++;
				list.Add(i);
			}
		}
		return iCount;
	}
	public int GetEmptySlot(int iRow) {

		for( int i=0; i<119; ++i) {
			if(m_Slot[iRow,i] == null) {
				return i;
			}
		}
		return -1;
		
	}

	/// <summary>
	/// A miss sets iNextPos to -1, so a following GetSearchItemNext restarts at column 0.
	/// </summary>
	public int GetSearchItem(int iRow,int iItemTableNum, int iItemType) {

		iNextPos = -1;
		for( int i=0; i<119; ++i) {
			if(m_Slot[iRow,i] != null) {
				sItemHead head = m_Slot[iRow,i].Item;
				if(head.iItemTableID == iItemTableNum) {
					if(m_Slot[iRow,i].Item.iItemType == iItemType) {
						iNextPos = i;
						return iNextPos;
					}
				}
			}
		}
		return iNextPos;
   }
   /// <summary>
   /// Continues from iNextPos+1 up to column 118. A miss returns -1 without moving the cursor.
   /// </summary>
   public int GetSearchItemNext(int iRow,int iItemTableNum, int iItemType) {

   	  for( int i=iNextPos+1; i<119; ++i) {
			if(m_Slot[iRow,i] != null) {
				sItemHead head = m_Slot[iRow,i].Item;
				if(head.iItemTableID == iItemTableNum) {
					if(m_Slot[iRow,i].Item.iItemType == iItemType) {
						iNextPos = i;
						return iNextPos;
					}
				}
			}
		}
		return -1;
   }  
}




//###########################################################################
/// <summary>
/// Slot class  - public 변수만 사용하므로 Class 를 다시구성함
/// </summary>
//###########################################################################
public class Slot	{
}
