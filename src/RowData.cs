/*
 * Groups the Unity UI widgets of one list row with the CivObj it shows: texts, image, positive and
 * negative purchase buttons with quantities, requirement texts and images, and a duration counter
 * and bar.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
 
[Serializable]
public class RowData { 
	
	public GameObject Row;
	public CivObj Obj;
	
	public Text Top;
	public Text Name;
	public Text Value;
	public Image Image;
	public Button PurchaseButtonP;
	public Text PurchaseValuePText;
	public int PurchaseQuantityP;
	public Button PurchaseButtonN;
	public Text PurchaseValueNText;
	public int PurchaseQuantityN;
	public Image PurchaseButtonIcon;
	
	public GameObject Requirements;
	public Text[] ReqAmounts;
	public Image[] ReqImages;
	
	public Text DurationCounter;
	public Image DurationGold;
	public GameObject DurationBar;
	public RectTransform DurationFill;
	
} 
