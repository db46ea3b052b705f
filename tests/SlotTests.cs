/*
 * Checks the four slot rows against hand-built arrays: how each one fills its slots, which entries
 * it leaves empty, and how counting and searching behave.
 */
using System.Collections;
using Xunit;

public class SlotTests
{
        private static sItemBase Item(int iID, int iType, int iOpt)
        {
            return new sItemBase { iID = iID, iType = iType, iOpt = iOpt };
        }

        [Fact]
        public void InventoryRowFillsCountsAndSearches()
        {
            OCInventorySlot pRow = new OCInventorySlot();
            pRow.SetEntityArray(0, 4, new[] { Item(101, 1, 1), Item(0, 0, 0), Item(102, 1, 1), Item(101, 1, 2) });

            OCSlotEntity[] aEntity = pRow.GetEntityArray(0);
            Assert.Equal(102, aEntity[2].Item.iItemTableID);
            Assert.Equal(1, aEntity[2].Item.iItemType);
            Assert.Null(aEntity[1]);

            ArrayList list = new ArrayList();
            // Index 1 holds ID 0 and slots 4 to 49 were never given, so a 50-slot row has 1 + 46 =
            // 47 empty slots, and the list starts 1, 4.
            Assert.Equal(47, pRow.GetEmptySlotNums(0, list));
            Assert.Equal(new object[] { 1, 4 }, list.GetRange(0, 2).ToArray());
            Assert.Equal(1, pRow.GetEmptySlot(0));

            Assert.Equal(0, pRow.GetSearchItem(0, 101, 1));
            // The search goes on from the last match: 101 type 1 is found at 0, then at 3, then no
            // more. The option takes no part in the match.
            Assert.Equal(3, pRow.GetSearchItemNext(0, 101, 1));
            Assert.Equal(-1, pRow.GetSearchItemNext(0, 101, 1));
            Assert.Equal(-1, pRow.GetSearchItem(0, 101, 2));

            // SetEntity returns 1 and leaves the slot empty for a WEAR item with option 0.
            Assert.Equal(1, pRow.SetEntity(0, 0, Item(7, (int)ITEM_TYPE.WEAR, 0)));
            Assert.Null(pRow.GetEntity(0, 0));
        }

        [Fact]
        public void NanoRowShowsNextBankEntryAndFillsAllColumns()
        {
            sNano[] aNanoBank = new sNano[51];
            // Entry 0 is left unused because slot i shows bank entry i + 1, so 50 slots need 51
            // entries.
            for (int i = 1; i <= 50; i++)
                aNanoBank[i] = new sNano { iID = 100 + i, iSkillID = 7 };

            OCNanoSlot pRow = new OCNanoSlot();
            pRow.SetEntityArray(0, 50, aNanoBank);

            Assert.Equal(101, pRow.GetEntity(0, 0).Item.iItemTableID);
            Assert.Equal((int)ITEM_TYPE.NANO, pRow.GetEntity(0, 0).Item.iItemType);
            Assert.Equal(-1, pRow.GetEmptySlot(0));
            // ID 150 is bank entry 50, so it sits in slot 49.
            Assert.Equal(49, pRow.GetSearchItem(0, 150));
        }

        [Fact]
        public void QuestRowLeavesUnwornWearEmpty()
        {
            OCQuestSlot pRow = new OCQuestSlot();
            pRow.SetEntityArray(0, 2, new[] { Item(7, (int)ITEM_TYPE.WEAR, 0), Item(8, (int)ITEM_TYPE.WEAR, 1) });

            Assert.Null(pRow.GetEntity(0, 0));
            Assert.Equal(8, pRow.GetEntity(0, 1).Item.iItemTableID);
        }

        [Fact]
        public void BankRowFillsLastColumnAndLeavesOptZeroEmpty()
        {
            sItemBase[] aBank = new sItemBase[119];
            aBank[0] = Item(5, (int)ITEM_TYPE.BANK, 0);
            // Only the last of 119 slots ends up filled, because the BANK-typed item at 0 is left
            // empty, so 118 slots count as empty.
            aBank[118] = Item(9, 1, 1);

            OCBankSlot pRow = new OCBankSlot();
            pRow.SetEntityArray(0, 119, aBank);

            Assert.Null(pRow.GetEntity(0, 0));
            Assert.Equal(118, pRow.GetEmptySlotNums(0, new ArrayList()));
            Assert.Equal(118, pRow.GetSearchItem(0, 9, 1));
        }
}
