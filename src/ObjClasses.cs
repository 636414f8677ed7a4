/*
 * Declares plain serializable records with public fields for crews and their members, civilization
 * size tiers, population counts, id-and-amount requirements, and wonder, raid and trader state,
 * plus two delegate types. Crew's list constructor is the only member here that parses anything.
 */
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

	public Crew() {}

	// A board entry: name, ID, skulls, trophies, tower, tag, icon.
	public Crew(System.Collections.Generic.List<string> Fields) {
		// Fields must hold at least seven entries in this order, and the numeric ones must parse
		// as ints, or int.Parse and the indexer throw; Members, InviteCode, Motto and the other
		// fields keep their defaults.
		Name = Fields[0];
		ID = int.Parse(Fields[1]);
		Skulls = int.Parse(Fields[2]);
		Trophies = int.Parse(Fields[3]);
		Tower = int.Parse(Fields[4]);
		Tag = Fields[5];
		Icon = int.Parse(Fields[6]);
	}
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
	public int wolves;
	public int bandits;
	public int barbarians;
	
	/// <summary>
	/// The constructor leaves wolves, bandits and barbarians at 0.
	/// </summary>
	public civSize(int minPop, int maxPop, string sizeName, string sizeId) {
		
		min_pop = minPop;
		max_pop = maxPop;
		name = sizeName;
		id = sizeId;
		
			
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

	/// <summary>
	/// Pairs an object id with the amount required.
	/// </summary>
	public Req(string reqId, int amount){
		id = reqId;
		Amount = amount;
	}
}

[Serializable]
public class WonderClass
{
	public bool building;
	public bool completed;
	public float progress;
	public int total;
	public int food;
	public int wood;
	public int stone;
	public int skins;
	public int herbs;
	public int ore;
	public int leather;
	public int metal;
	public int piety;
}

[Serializable]
public class RaidingClass
{
	public bool raiding;
	public bool victory;
	public int epop;
	public int last;
	public string place = "party";
	/// <summary>
	/// Loot and losses start as empty collections rather than null, so they can be iterated at
	/// once. Unity's built-in serializer does not store Dictionary fields, so TroopsLost is not
	/// kept by it.
	/// </summary>
	public Req[] plunderLoot = new Req[0];
	public System.Collections.Generic.Dictionary<string, float> TroopsLost = new System.Collections.Generic.Dictionary<string, float>();
}

[Serializable]
public class TraderClass
{
	public int timer;
	public int requestedamount;
	public int offeredamount;
	/// <summary>
	/// The trade names its materials by CivObj reference, not by id.
	/// </summary>
	public CivObj requestedmaterial;
	public CivObj offeredmaterial;
}

public delegate void PopupCallback(bool Which);
public delegate int WorkerCostFunction(int a, int b);

public class OnlinePlayer {}
