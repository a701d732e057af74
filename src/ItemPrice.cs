/*
 * Unity component that stores one public integer price, serialized and editable in the Inspector.
 */
using UnityEngine;
using System;
using UnityScript.Lang;

[Serializable]
public class ItemPrice : UnityEngine.MonoBehaviour
{
    public int itemPrice;
}
