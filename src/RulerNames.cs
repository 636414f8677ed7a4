/*
 * Holds a fixed list of 30 first names in a static array reachable without any instance; the
 * component itself has no behaviour.
 */
using System;
using UnityEngine;

[System.Serializable]
public class RulerNames : MonoBehaviour {
	[System.NonSerialized]
	public static string[] Names = new string[]{"Aldric","Beatrix","Cedric","Dagny","Edmund","Freya","Godfrey","Hilda","Ivor","Jorunn","Konrad","Leofric","Matilda","Njal","Osric","Petra","Ragnar","Sigrid","Theobald","Ulla","Wilfred","Astrid","Bertram","Elsa","Gunnar","Ingrid","Leopold","Rowena","Sven","Ysolde"};
}
