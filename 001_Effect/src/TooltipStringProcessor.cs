/*
 * Builds the multi-line tooltip text for a store item. GetStoreItemTooltip reads item data and
 * string-table entries and pushes each line into a shared list through AddLine. GenerateString
 * then joins the list with "\n" and clears it, leaving the list empty for the next build. The two
 * ID-based tooltip methods return an empty string.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Oblefen.GameData;
using Solleren.Network.Protocols.GameClient.GameServer;
using Oblefen.CLDefine;
using Effect.Data;

//공개 설명서
public class TooltipStringProcessor
{

    #region VARIABLE

    List<String>           TooltipString = new List<string>(25);
    
    #endregion

    #region CONST
        
    #endregion


    #region CONSTRUCTER
    public TooltipStringProcessor() { }

    #endregion



    #region Public Method Function

    /// <summary>
    /// Only string.Empty is skipped; a null argument is still added to the list.
    /// </summary>
    void AddLine(string AddString)
    {
        if (AddString != string.Empty)
        {
            TooltipString.Add(AddString);
        }
    }

    /// <summary>
    /// Puts "\n" only between entries, so A, B, C become "A\nB\nC", and an empty list gives
    /// string.Empty.
    /// </summary>
    string GenerateString()
    {
        int cnt = 0;

        string return_string = string.Empty;

        foreach(string stringlist in TooltipString)
        {
            if(cnt == 0)
            {
                return_string += stringlist;
                cnt ++;
            }
            
            else
            {
                return_string = return_string + "\n" + stringlist;
            }
        }

        TooltipString.Clear();

        return return_string;

    }
    /// <summary>
    /// Drops the final character. An empty input makes Substring throw ArgumentOutOfRangeException.
    /// </summary>
    string DivideWarpWord(string inputString)
    {
        return inputString.Substring(0, inputString.Length - 1);
    }

    public string GetStoreItemTooltip(StoreItem pStoreItem)
    {
        //TOOLTIP 문자열을 구성합니다.

        _ITEMDATA_ data = pStoreItem.m_Item.GetItemData();

        //RED, YELLOW, GREEN 추가

        if ((pStoreItem.m_Item.GetItemFlag() & 0x04) != 0)
        {
            // Each of the three flag bits is tested on its own, so an item with several bits set
            // gets several lines, in this order.
            AddLine(  _GAMEDATA_<uint, _STRINGDATA_>.GetData(3002).pString );
        }

        if ((pStoreItem.m_Item.GetItemFlag() & 0x02) != 0)
        {
            AddLine(  _GAMEDATA_<uint, _STRINGDATA_>.GetData(3003).pString );
        }

        if ((pStoreItem.m_Item.GetItemFlag() & 0x01) != 0)
        {
            AddLine(  _GAMEDATA_<uint, _STRINGDATA_>.GetData(3004).pString );
        }

        //Item Name
        
        AddLine(   (pStoreItem.m_Item.GetItemProtoName().Length > 0 ? pStoreItem.m_Item.GetItemProtoName() + " " : string.Empty )

                                        + pStoreItem.m_Item.GetItemName() );

        //ITEM종류 + ITEM LEVEL RETURN

        AddLine(   (pStoreItem.m_Item.GetItemQuality() > 0 ?  _GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)pStoreItem.m_Item.GetItemQuality() ).pString : string.Empty )

                                                   +  _GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)(pStoreItem.m_Item.GetItemType() + 16)  ).pString);
 
        // LEVEL_TYPE starts at 2, so the closing line is added only if LimitReturn sets it to 1 or
        // 0.
        int LEVEL_TYPE = 2;
        int reLEVEL = 0;
        int reROUTE = 0;
        int reJEXP = 0;

        // The four values are passed by ref; any that LimitReturn leaves untouched keep the
        // defaults set above.
        _ITEMDATA_.LimitReturn(data, ref reLEVEL, ref LEVEL_TYPE, ref reROUTE, ref reJEXP);

        AddLine(string.Format(  _GAMEDATA_<uint, _STRINGDATA_>.GetData(3005).pString, reLEVEL ) );

        // The extra line appears only for a non-zero reJEXP that differs from the player-exp
        // table's max level.
        if (reJEXP != 0 && reJEXP != _EXPDATA_.g_PlayerExp.GetMaxLevel())
        {
            AddLine(string.Format(  _GAMEDATA_<uint, _STRINGDATA_>.GetData(3020).pString, reJEXP ));
        }


        // Two string-table entries and the weight are concatenated with no separator added.
        AddLine(  _GAMEDATA_<uint, _STRINGDATA_>.GetData(3006).pString
                                + _GAMEDATA_<uint, _STRINGDATA_>.GetData(725).pString + pStoreItem.m_Item.GetItemWeight().ToString());

        //스탯 Text를 String List에 추가해줍니다.


        //Item 버프 능력치 RETURN

        AddLine(DivideWarpWord( ItemWnd.GetAttrWithText(data, null) ));
         
        // Only LEVEL_TYPE values 1 and 0 add a closing line, each with its own string-table entry.
        if (LEVEL_TYPE == 1)
        {
            AddLine(  _GAMEDATA_<uint, _STRINGDATA_>.GetData(3007).pString);
        }

        else if (LEVEL_TYPE == 0)
        {
            AddLine(  _GAMEDATA_<uint, _STRINGDATA_>.GetData(3008).pString);
        }

        return GenerateString(); //마지막에 for문을 돌며 한줄로 합쳐 줍니다. 두번째 이후의 줄은 \n을 붙입니다.




    }


    /// <summary>
    /// Always returns string.Empty, and neither argument is read.
    /// </summary>
    public string GetProtoItemTooltipStringByItemID(DB_QUICK_KEY_DATA.Type pDBType, int nItemID)
    {
        return string.Empty;
    }

    public string GetUniqueItemTooltipStringByItemID(int nItemID)
    {
        return string.Empty;
    }

    #endregion
}
