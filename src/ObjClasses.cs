using UnityEngine;
using System;
 
[Serializable]
public class Crew
{
	public int ID;
	public string Name;
	public CrewMember[] Members;
	public string InviteCode;
	public int Icon;
	public string Tag;
	public string Motto;
	public int Skulls;
	public int Trophies;
	public int Tower;
	public string AdminName;
	public bool IsAdmin;
	public string FoundingDate;
	public bool IsPrivate;
} 

[Serializable]
public class CrewMember
{
	public string Name;
	public int Skulls;
	public int Trophies;
} 

[Serializable]
public class civSize {
	public int min_pop;
	public int max_pop;
	public string name;
	public string id;
	
	public civSize(int m, int o, string n, string i) {
		
		min_pop = m;
		max_pop = o;
		name = n;
		id = i;
		
			
	}
} 

[Serializable]
public class PopulationClass
{
	public int current;
	public int cap;
	public int healthy;
	public int totalSick;
	public PopulationClass(){}
}

[System.Serializable]
public class Req {
	public string id;
	public int Amount;

	public Req(string i, int a){
		id = i;
		Amount = a;
	}
}
