/*
 * Unity component storing an order panel type, editable per instance in the Inspector.
 */
using UnityEngine;

public class OrderPanelTab : MonoBehaviour
{
    public FavorPanel.OrderPanelType orderType;
    void Start()
    {
    }
    void Update()
    {
    }
}
