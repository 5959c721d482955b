/*
 * Holds a list of ship entries for one side of a plane picker and shows them on a sprite and a
 * price label. Init appends the given ships, Set_ShipSprById shows the entry at an index, and
 * RemoveIndex drops the first entry. SortByItem is a comparison method for ordering ships by
 * FavorCount.
 */
using UnityEngine;
using System.Collections.Generic;
public class ChoicePlane  : MonoBehaviour
{
    
    /// <summary>
    /// The side set in the inspector; only Right makes Set_ShipSprById report a missing entry.
    /// </summary>
    public enum EM_LeftOrRight
    { 
        Left,
        Right,
    }

    //注入
    public  ChoicePlane.EM_LeftOrRight _LeftOrRight;
    
   public List<MainShipInfo> FavorListPlane  = new List<MainShipInfo>();
    public UISprite ShipSprite;
    public UILabel PriceLabel;

    void Start()
    {

    }

    /// <summary>
    /// Both sides append every given ship in order and keep the entries already there, so calling
    /// Init twice lists each ship twice.
    /// </summary>
    public void Init(List<MainShipInfo> _FavorListPlane)
    {
        if (_LeftOrRight == ChoicePlane.EM_LeftOrRight.Left)
        {
            for (int i = 0; i < _FavorListPlane.Count; i++)
            {
                MainShipInfo item = _FavorListPlane[i];
                    FavorListPlane.Add(item);
            }
        }
        else if (_LeftOrRight == ChoicePlane.EM_LeftOrRight.Right)
        {
        
                for (int i = 0; i < _FavorListPlane.Count; i++)
                {
                    MainShipInfo item = _FavorListPlane[i];
                   FavorListPlane.Add(item);
                }
        }
    }

   
    
    public void Set_ZhanDouLi(int Plane_ZDL)
    {
        

    }
    public void Set_PlanePrice(int Plane_Price)
    {
        if (PriceLabel != null)
            PriceLabel.text = Plane_Price.ToString();
    }
   
    /// <summary>
    /// Shows the plane at ListID in the list; the Right side returns false when there is none,
    /// Left, and any other value, returns true.
    /// </summary>
    public bool Set_ShipSprById(int ListID)
    {
        if (_LeftOrRight == ChoicePlane.EM_LeftOrRight.Left)
        {
            // An index past the end leaves the sprite as it was.
            if (ListID < FavorListPlane.Count)
                SetShipSprite(FavorListPlane[ListID]);
        }
        else if (_LeftOrRight == ChoicePlane.EM_LeftOrRight.Right)
        { 
            if (ListID < FavorListPlane.Count)
            {
                SetShipSprite(FavorListPlane[ListID]);
                return true;
            }

            Debug.Log("____________没得飞机来显示了_________!");
            return false;
        }


        return true;

        
    }
    public void Set_ShipSprByCurrMainPlane()
    {
        SetShipSprite(Global.PlayerInfo.CurrentMainShip);
    }

    void SetShipSprite(MainShipInfo ship)
    {
        if (ShipSprite != null && ship != null)
            ShipSprite.spriteName = ship.Detail.Icon_Resource;
    }
    public void RemoveIndex()
    {
        // The count check makes a call on an empty list do nothing.
        if (FavorListPlane.Count >= 1)
        {
            FavorListPlane.RemoveAt(0);
        }
    }

    /// <summary>
    /// Places ships with FavorCount -1 after all others and orders the rest by ascending
    /// FavorCount, e.g. 2 before 5 before -1. Id decides the order only when both counts are -1;
    /// any other pair of equal counts returns 0.
    /// </summary>
    public static int SortByItem(MainShipInfo a, MainShipInfo b)
    {

        if (a.FavorCount != -1 || b.FavorCount != -1)
        {
            //1、让FavorCount为-1的排后。
            if (a.FavorCount == -1)
                return 1;
            else if (b.FavorCount == -1)
                return -1;
            //2、再让FavorAccess小的排前面。
            else if (a.FavorCount > b.FavorCount)
                return 1;
            else if (a.FavorCount < b.FavorCount)
                return -1;
        }
        else
        {
            //3、如果FavorAccess相同，就按ID排序。
            if (a.FavorCount == b.FavorCount)
            {
                if (a.Id > b.Id)
                    return 1;
                else if (a.Id < b.Id)
                    return -1;
            }
        }
        return 0;


    }


}
