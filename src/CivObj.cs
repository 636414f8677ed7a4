/*
 * Defines one serializable game object record that holds localized names, counts, prerequisites,
 * timer state and unit combat data, with behaviour held in delegate fields rather than virtual
 * methods. The constructor first binds every delegate to a default method on this instance. Then,
 * for the type strings "Resource", "Building", "Upgrade", "Unit" and "Achievement", it sets the
 * lowercase type and replaces some delegates with type-specific ones. Any other string leaves type
 * empty and keeps the defaults. A unit's limit reads the entry for its source in Game.civData, so
 * that entry must exist before limit is called on a unit that has a source.
 */
using System;
using UnityEngine;

//------------------
// Game Data
//------------------

[Serializable]
public class CivObj {
	
	public string type = string.Empty; 
	public string subType = "normal";
	public string id = string.Empty; 

	// Text
	public string name = string.Empty; 
	public string nameGerman = string.Empty; 
	public string nameSpanish = string.Empty; 
	public string nameFrench = string.Empty; 
	public string nameJapanese = string.Empty; 
	public string nameRussian = string.Empty; 
	public string nameChinese = string.Empty; 

	public string singular = string.Empty; 
	public string singularGerman = string.Empty; 
	public string singularSpanish = string.Empty; 
	public string singularFrench = string.Empty; 
	public string singularJapanese = string.Empty; 
	public string singularRussian = string.Empty; 
	public string singularChinese = string.Empty; 

	public string plural = string.Empty; 
	public string pluralGerman = string.Empty; 
	public string pluralSpanish = string.Empty; 
	public string pluralFrench = string.Empty; 
	public string pluralJapanese = string.Empty; 
	public string pluralRussian = string.Empty; 
	public string pluralChinese = string.Empty; 

	public CompilerGenerated.TextGetter effectText;
	public CompilerGenerated.TextGetter effectTextGerman;
	public CompilerGenerated.TextGetter effectTextSpanish;
	public CompilerGenerated.TextGetter effectTextFrench;
	public CompilerGenerated.TextGetter effectTextJapanese;
	public CompilerGenerated.TextGetter effectTextRussian;
	public CompilerGenerated.TextGetter effectTextChinese;
	
	public Sprite image;

	// Facts
	public float owned;
	public float net;
	/// <summary>
	/// Both requirement arrays start null rather than empty.
	/// </summary>
	public Req[] prereqs = null;
	public Req[] require = null;
	public bool salable;
	public CompilerGenerated.BoolGetter vulnerable;
	
	public int initOwned;
	public CompilerGenerated.ButtonClickHandler init;
	public CompilerGenerated.IntGetter limit;
	public CompilerGenerated.QuantityNameGetter getQtyName;

	public bool SeenBefore = true;
	
	// Timer
	public bool HasTimer = false;
	public CompilerGenerated.IntGetter Duration;
	public int DurationTotal;
	public DateTime DurationStart;
	public int DurationQuantity;
	public int DurationCost;
	public float DurationScalar = 1f;
	public CompilerGenerated.VoidAction reset;
	
	public CompilerGenerated.ButtonClickHandler onGain;

	public CompilerGenerated.IntGetter total;
	
	// individual
	public CompilerGenerated.FloatGetter efficiency;
	
	// consumables
	public float cureCount;
	
	// Resources
	public string specialMaterial;
	public string activity;

	// Units
	public string alignment;
	public string place;
	public string source;
	public float killExhaustion;
	public float killFatigue;
	public float lootFatigue;
	public CompilerGenerated.BoolGetter isDest;
	public string species;
	public bool isCombatant;
	public CompilerGenerated.VoidAction onWin;
	public int ill = 0;
	public int lootValue;
	
	
	
	public CivObj (string Type) {
		effectText = new CompilerGenerated.TextGetter(GetEffectText);
		effectTextGerman = new CompilerGenerated.TextGetter(GetEffectTextGerman);
		effectTextSpanish = new CompilerGenerated.TextGetter(GetEffectTextSpanish);
		effectTextFrench = new CompilerGenerated.TextGetter(GetEffectTextFrench);
		effectTextJapanese = new CompilerGenerated.TextGetter(GetEffectTextJapanese);
		effectTextRussian = new CompilerGenerated.TextGetter(GetEffectTextRussian);
		effectTextChinese = new CompilerGenerated.TextGetter(GetEffectTextChinese);
		vulnerable = new CompilerGenerated.BoolGetter(IsVulnerable);
		// Invoking init copies initOwned into owned; the int passed in is ignored.
		init = CompilerGenerated.IntSinkAdapter.Adapt(new CompilerGenerated.IntToIntFunc(InitOwnedValue));
		limit = new CompilerGenerated.IntGetter(DefaultLimit);
		getQtyName = new CompilerGenerated.QuantityNameGetter(GetQtyName);
		// Duration exposes the remaining seconds from GetDurationRemaining as an int getter.
		Duration = CompilerGenerated.IntSourceAdapter.Adapt(new CompilerGenerated.DoubleGetter(GetDurationRemaining));
		reset = new CompilerGenerated.VoidAction(ResetInit);
		// total exposes GetTotal, which is owned plus ill.
		total = CompilerGenerated.ValueSourceAdapter.Adapt(new CompilerGenerated.FloatGetter(GetTotal));

		if(Type == "Resource") {
			type = "resource";
			activity = "gathering";
		}
		else if(Type == "Building") {
			type = "building";
			alignment = "player";
			place = "home";
			// Buildings are vulnerable unless their subType is "altar".
			vulnerable = new CompilerGenerated.BoolGetter(IsNotAltar);
			HasTimer = true;
		}
		else if(Type == "Upgrade") {
			type = "upgrade";
			limit = new CompilerGenerated.IntGetter(GetUpgradeLimit);
			vulnerable = new CompilerGenerated.BoolGetter(IsUpgradeVulnerable);
			HasTimer = true;
		}
		else if(Type == "Unit") {
			type = "unit";
			salable = true;
			alignment = "player";
			species = "human";
			place = "home";
			isCombatant = false;
			onWin = new CompilerGenerated.VoidAction(DoNothingOnWin);
			// A unit counts as a destination when it has a non-empty source, and GetUnitLimit then
			// borrows that source's limit.
			isDest = new CompilerGenerated.BoolGetter(HasSource);
			limit = new CompilerGenerated.IntGetter(GetUnitLimit);
			vulnerable = new CompilerGenerated.BoolGetter(IsHomeNormalPlayerUnit);
			
		}
		else if(Type == "Achievement") {
			type = "achievement";
			limit = new CompilerGenerated.IntGetter(GetAchievementLimit);
		}
	}

	internal string GetEffectText() {
		return string.Empty;
	}

	internal string GetEffectTextGerman() {
		return string.Empty;
	}

	internal string GetEffectTextSpanish() {
		return string.Empty;
	}

	internal string GetEffectTextFrench() {
		return string.Empty;
	}

	internal string GetEffectTextJapanese() {
		return string.Empty;
	}

	internal string GetEffectTextRussian() {
		return string.Empty;
	}

	internal string GetEffectTextChinese() {
		return string.Empty;
	}

	internal bool IsVulnerable() {
		return true;
	}

	internal int InitOwnedValue(int ignored) {
		// The assignment stores initOwned in owned and returns the int value; for example,
		// initOwned 5 sets owned to 5f and returns 5.
		return (int)(owned = initOwned);
	}

	internal int DefaultLimit() {
		return 999999999;
	}

	internal string GetQtyName(int qty) {
		// A non-empty name overrides both forms; otherwise qty 1 picks singular and any other qty,
		// including 0, picks plural.
		return ((name != string.Empty) 
			? name : (qty == 1) ? singular : plural);
	}

	internal double GetDurationRemaining() {
		// A start of DateTime.MinValue means no timer is running, so nothing remains.
		if(DurationStart == DateTime.MinValue) return 0;
		// In offline play the remaining time is fixed at 3600 seconds.
		if(Splash.PlayOffline) return 3600;
		// A start time at or after now is clamped to now, so elapsed time is never negative; this
		// writes DurationStart as a side effect. With DurationTotal 600 and a start 240 seconds
		// ago, 360 remains; once more than 600 seconds have passed, the result goes negative.
		if(DurationStart >= Game.NowTime()) DurationStart = Game.NowTime();
		return DurationTotal - Game.NowTime().Subtract(DurationStart).TotalSeconds;
	}

	internal void ResetInit() {
		// Reset goes through the init delegate, so a replaced init also governs resets.
		init.Invoke(initOwned);
	}

	internal float GetTotal() {
		return owned + ill;
	}

	internal bool IsNotAltar() {
		return subType != "altar";
	}

	internal int GetUpgradeLimit() {
		return 1;
	}

	internal bool IsUpgradeVulnerable() {
		return false;
	}

	internal void DoNothingOnWin() {
	}

	internal bool HasSource() {
		return (source != null && source != string.Empty);
	}

	internal int GetUnitLimit() {
		// A unit with a source takes the limit of civData's entry for that source; otherwise the
		// cap is 999999999.
		return (isDest()) ? Game.civData[source].limit(): 999999999;
	}

	internal bool IsHomeNormalPlayerUnit() {
		// All three checks must hold, so an away, non-player or non-"normal" unit is not
		// vulnerable.
		return (place == "home" && alignment == "player" && subType == "normal");
	}

	// A unit's attack: its efficiency in battle.
	public float getAttack() {
		// Without an efficiency delegate, the attack is 0.
		return (efficiency != null) ? efficiency() : 0;
	}

	internal int GetAchievementLimit() {
		return 1;
	}

}
