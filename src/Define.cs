public enum GUIMode
{
    eGui_Equip = 0,// 队员装备界面
    eGui_Bank, // 仓库操作界面
    eGui_Trade, // 交易窗口界面
    eGui_Vendor, // 商店窗口界面
    eGui_Email,
    eGui_NanoMachine,
    eGui_Store,
    eGui_Combi,
    eGui_Enchant,
    eGui_EnchantPreview,
    eGui_Cashmall,	// cash mall
    eGui_Exit,
}

/// <summary>
/// MAX equals the count of colour categories, so arrays indexed by NameColor can be sized with it.
/// </summary>
public enum NameColor
{
    eUSER = 0,
    eOTHERUSER,
    eGROUP,		// party
    eNPC,
    eMOB,
    MAX	
}

/// <summary>
/// Members are single bits stored in one byte, so states combine with bitwise OR; 0x08 is
/// unassigned, and no member is zero.
/// </summary>
public enum SpecialState : byte
{
    ePrintGM = 0x01,    // PrintGM
    eInvisible = 0x02,    // INVISIBLE
    eInVulerale = 0x04,    // IN VULERALE
    eFullUI = 0x10,    // FULL UI
    eCombat = 0x20,    // COMBAT
}

public enum ITEM_TYPE
{
    WEAR = 0,
    NANO,
    BANK,
}

public enum SLOTTYPE
{
    INVENTORY = 0,
    NANO,
    QUEST,
    BANK,
}

/// <summary>
/// Packet types the client sends to the front-end server; 0 is left unused.
/// </summary>
public enum FECL2P
{
    FE_CL2FE_REQ_PC_TIME_TO_GO_WARP = 1,
}
