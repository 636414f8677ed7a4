using System;
using System.Collections.Generic;
using UnityEngine;

public partial class Game : MonoBehaviour
{
	// The battle helpers of doRaid: each side's attack is its strength (count times attack per unit),
	// shared among the unit types it hits; the losses are rounded at random, so small fights end too.

	public virtual float calculateAttack(float Owned, float Attack)
	{
		return Owned * Attack;
	}

	// How many unit types fight on this unit's side: an attack on that side is shared among them.
	public virtual int attTypes(string id)
	{
		return Mathf.Max(1, getCombatants(civData[id].place, civData[id].alignment).Count);
	}

	// The losses an attack deals to one of Types stacks of Owned units.
	public virtual float grootAttack(float Attack, int Types, float Owned)
	{
		return Mathf.Min(Owned, rndRound(Attack / Types));
	}

	// How hard a unit type is hit by another, as a bonus beside getCasualtyMod (doRaid keeps whole
	// losses, so a factor under 1 would stop a small army from ever killing): the code names no
	// matchup between unit types, whose strengths are their efficiencies in calculateAttack.
	public virtual float potency(string Victim, string Attacker)
	{
		return 1f;
	}

	// Takes the fallen from a unit: they become corpses; the player's are counted among the raid's
	// losses, the enemy's among the enemies slain.
	public virtual void applyLosses(CivObj Unit, int Losses)
	{
		if (Losses <= 0) return;
		Unit.owned -= Losses;
		civData["corpses"].owned = civData["corpses"].owned + Losses;
		if (Unit.alignment == "player")
		{
			float Lost;
			raiding.TroopsLost.TryGetValue(Unit.id, out Lost);
			raiding.TroopsLost[Unit.id] = Lost + Losses;
		}
		else
			EnemiesSlain += Losses;
		UpdatePopulation();
	}

	// The land held (free land and the land under buildings) and the free land shown in the buildings pane.
	public virtual void UpdateBuildingResourceTotals()
	{
		OwnedTotals Totals = new OwnedTotals();
		buildingData.ForEach(new OwnedSummer(Totals).Invoke);
		TotalLandHeld = Totals.LandTotal + Totals.OtherTotal;
		ResourceFreeLandValue.color = civData["freeLand"].owned > 0 ? AlmostWhite : LightRed;
		ResourceFreeLandValue.text = ConvertToK1WithTenthsAlwaysPresent(Mathf.Floor(civData["freeLand"].owned), 100000);
	}
}
