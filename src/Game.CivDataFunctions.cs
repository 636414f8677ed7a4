/*
 * Applies the chosen language to the shared civData table and supplies the formulas, fixed rates,
 * translated labels and forwarding calls that the rest of Game reads from it. LocalizeCivData
 * walks every entry once and copies the fields for Settings.Language over the display fields in
 * place. The capacity, efficiency and dynamic label methods recompute from each entry's owned
 * count on every call and keep no state of their own. Most labels come in groups of seven: an
 * unsuffixed English text plus De, Es, Fr, Ja, Ru and Zh variants, matching the six languages
 * LocalizeCivData handles, and the caller picks which one to use. The void methods only forward to
 * other Game methods such as AdvanceGoal, UpdatePopulationUI, DigGraves or the doSlaughter, doLoot
 * and doHavoc handlers.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = System.Object;

public partial class Game : MonoBehaviour
{
    /// <summary>
    /// Overwrites name, singular, plural and effectText on each civData entry with the fields for
    /// Settings.Language. This method keeps no copy of the previous values. Any language value
    /// other than the six compared below, including an English setting, null or a different casing,
    /// leaves every entry untouched. Example: a German call followed by a Spanish call gives each
    /// field its Spanish text where the Spanish field is non-empty, and leaves the German text
    /// where it is empty.
    /// </summary>
    public virtual void LocalizeCivData()
    {
        // Entries are fetched by key inside the loop, and the body only changes fields of the
        // fetched entry; it never adds or removes keys, so the set being enumerated stays the same
        // throughout.
        foreach ( string item in civData.Keys )
        {
            CivObj civObj =  civData[item];
            // The == comparison on strings is exact and case-sensitive, and the else-if chain
            // means at most one branch runs for each entry.
            if ( Settings.Language == "German" )
            {
                // Each of the three display fields is replaced only when its German counterpart
                // differs from the empty string, so an untranslated name keeps whatever the field
                // already holds. The test is against string.Empty only, so a null counterpart
                // passes it and is copied.
                if ( civObj.nameGerman != string.Empty ) civObj.name = civObj.nameGerman;
                if ( civObj.singularGerman != string.Empty ) civObj.singular = civObj.singularGerman;
                if ( civObj.pluralGerman != string.Empty ) civObj.plural = civObj.pluralGerman;
                // Unlike the three fields above, effectText is copied without the empty check, so
                // an empty German effect text leaves effectText empty after the call.
                civObj.effectText = civObj.effectTextGerman;
            }
            else if ( Settings.Language == "Spanish" )
            {
                if ( civObj.nameSpanish != string.Empty ) civObj.name = civObj.nameSpanish;
                if ( civObj.singularSpanish != string.Empty ) civObj.singular = civObj.singularSpanish;
                if ( civObj.pluralSpanish != string.Empty ) civObj.plural = civObj.pluralSpanish;
                civObj.effectText = civObj.effectTextSpanish;
            }
            else if ( Settings.Language == "French" )
            {
                if ( civObj.nameFrench != string.Empty ) civObj.name = civObj.nameFrench;
                if ( civObj.singularFrench != string.Empty ) civObj.singular = civObj.singularFrench;
                if ( civObj.pluralFrench != string.Empty ) civObj.plural = civObj.pluralFrench;
                civObj.effectText = civObj.effectTextFrench;
            }
            else if ( Settings.Language == "Japanese" )
            {
                if ( civObj.nameJapanese != string.Empty ) civObj.name = civObj.nameJapanese;
                if ( civObj.singularJapanese != string.Empty ) civObj.singular = civObj.singularJapanese;
                if ( civObj.pluralJapanese != string.Empty ) civObj.plural = civObj.pluralJapanese;
                civObj.effectText = civObj.effectTextJapanese;
            }
            else if ( Settings.Language == "Russian" )
            {
                if ( civObj.nameRussian != string.Empty ) civObj.name = civObj.nameRussian;
                if ( civObj.singularRussian != string.Empty ) civObj.singular = civObj.singularRussian;
                if ( civObj.pluralRussian != string.Empty ) civObj.plural = civObj.pluralRussian;
                civObj.effectText = civObj.effectTextRussian;
            }
            else if ( Settings.Language == "Chinese" )
            {
                if ( civObj.nameChinese != string.Empty ) civObj.name = civObj.nameChinese;
                if ( civObj.singularChinese != string.Empty ) civObj.singular = civObj.singularChinese;
                if ( civObj.pluralChinese != string.Empty ) civObj.plural = civObj.pluralChinese;
                civObj.effectText = civObj.effectTextChinese;
            }
        }
    }

    /// <summary>
    /// Food storage cap derived from barns, with each barn counting twice once granaries is owned.
    /// Example: 3 barns with granaries at 1 give 3 * 2 = 6 effective barns and 200 + 6 * 200 =
    /// 1400; without granaries the same 3 barns give 200 + 3 * 200 = 800, and 0 barns give the base
    /// 200.
    /// </summary>
    internal float BarnFoodCapacity()
    {
        // A granaries count of zero or below selects multiplier 1 and any positive count selects
        // 2, so owning several granaries never goes past doubling.
        float effectiveBarns = civData["barn"].owned * ( civData["granaries"].owned <= 0 ? 1 : 2 );
		// Above 4999999 effective barns the formula is replaced by the constant 999999999f. At
		// exactly 4999999 the formula still applies and gives 200 + 4999999 * 200 = 1000000000.
		// The step of 200 per building is the same figure the FoodStorage200 labels display.
		return effectiveBarns <= 4999999 ? 200 + effectiveBarns * 200 : 999999999f;
	}

	/// <summary>
	/// Same 200 plus 200 per building rule as the barn cap, counting woodstock entries with no
	/// multiplier. Example: 5 woodstocks give 200 + 5 * 200 = 1200.
	/// </summary>
	internal float WoodstockCapacity()
    {
        float woodstocks = civData["woodstock"].owned;
        // The count is held as a float before the test, and once it passes 4999999 the constant
        // 999999999f is returned instead of the formula.
        return woodstocks <= 4999999 ? 200 + woodstocks * 200 : 999999999f;
	}

	/// <summary>
	/// Stone counterpart of WoodstockCapacity, counting stonestock entries: 0 of them give 200 and
	/// 10 give 200 + 10 * 200 = 2200, with the same 4999999 cutoff to 999999999f.
	/// </summary>
	internal float StonestockCapacity()
    {
        float stonestocks = civData["stonestock"].owned;
        return stonestocks <= 4999999 ? 200 + stonestocks * 200 : 999999999f;
	}

	/// <summary>
	/// Returns false on every call, whatever the game state. The gold, corpses and free land
	/// variants below and IsGraveyardVulnerable do the same.
	/// </summary>
	internal bool IsPietyVulnerable()
    {
        return false;
	}

	internal bool IsGoldVulnerable()
    {
        return false;
	}

	internal bool IsCorpsesVulnerable()
    {
        return false;
	}

	internal bool IsFreeLandVulnerable()
    {
        return false;
	}

	/// <summary>
	/// All seven ConquerNeighbors variants return the identical string, whichever suffix the caller
	/// picks, and none of them read civData.
	/// </summary>
	internal string ConquerNeighborsLabel()
    {
        return "Conquer more from your neighbors";
	}

	internal string ConquerNeighborsLabelDe()
    {
        return "Conquer more from your neighbors";
	}

	internal string ConquerNeighborsLabelEs()
    {
        return "Conquer more from your neighbors";
	}

	internal string ConquerNeighborsLabelFr()
    {
        return "Conquer more from your neighbors";
	}

	internal string ConquerNeighborsLabelJa()
    {
        return "Conquer more from your neighbors";
	}

	internal string ConquerNeighborsLabelRu()
    {
        return "Conquer more from your neighbors";
	}

	internal string ConquerNeighborsLabelZh()
    {
        return "Conquer more from your neighbors";
	}

	/// <summary>
	/// Static population labels: the unsuffixed method gives English and each suffixed method gives
	/// its language, with French placing the number after the noun phrase. The +1, +3, +6 and +50
	/// groups differ only in the number written into the text, which is fixed rather than computed.
	/// </summary>
	internal string PopulationPlus1Label()
    {
        return "+1 max population";
	}

	internal string PopulationPlus1LabelDe()
    {
        return "+1 max. Bevölkerung";
	}

	internal string PopulationPlus1LabelEs()
    {
        return "+1 de población máxima";
	}

	internal string PopulationPlus1LabelFr()
    {
        return "population max. +1";
	}

	internal string PopulationPlus1LabelJa()
    {
        return "人口上限を＋1";
	}

	internal string PopulationPlus1LabelRu()
    {
        return "+1 макс. населения";
	}

	internal string PopulationPlus1LabelZh()
    {
        return "最高人口数增加 1 人";
	}

	internal string PopulationPlus3Label()
    {
        return "+3 max population";
	}

	internal string PopulationPlus3LabelDe()
    {
        return "+3 max. Bevölkerung";
	}

	internal string PopulationPlus3LabelEs()
    {
        return "+3 de población máxima";
	}

	internal string PopulationPlus3LabelFr()
    {
        return "population max. +3";
	}

	internal string PopulationPlus3LabelJa()
    {
        return "人口上限を＋3";
	}

	internal string PopulationPlus3LabelRu()
    {
        return "+3 макс. населения";
	}

	internal string PopulationPlus3LabelZh()
    {
        return "最高人口数增加 3 人";
	}

	internal string PopulationPlus6Label()
    {
        return "+6 max population";
	}

	internal string PopulationPlus6LabelDe()
    {
        return "+6 max. Bevölkerung";
	}

	internal string PopulationPlus6LabelEs()
    {
        return "+6 de población máxima";
	}

	internal string PopulationPlus6LabelFr()
    {
        return "population max. +6";
	}

	internal string PopulationPlus6LabelJa()
    {
        return "人口上限を＋6";
	}

	internal string PopulationPlus6LabelRu()
    {
        return "+6 макс. населения";
	}

	internal string PopulationPlus6LabelZh()
    {
        return "最高人口数增加 6 人";
	}

	/// <summary>
	/// Unlike the fixed population labels, this number is recomputed from current ownership on
	/// every call: 10 plus 2 for each owned slums and tenements. Example: slums at 2 and tenements
	/// at 3 give 10 + 2 * 5 = 20, shown as "+20 max population".
	/// </summary>
	internal string DynamicPopulationLabel()
    {
        // The cast to int truncates toward zero, so a combined ownership of 2.7 gives 10 + 5.4 =
        // 15.4, which is shown as 15. Each language variant below repeats this same calculation.
        int popGain = (int) ( 10 + 2 * ( civData["slums"].owned + civData["tenements"].owned ) );
        return "+" + popGain + " max population";
	}

	internal string DynamicPopulationLabelDe()
    {
        int popGain = (int) ( 10 + 2 * ( civData["slums"].owned + civData["tenements"].owned ) );
        return "+" + popGain + " max. Bevölkerung";
	}

	internal string DynamicPopulationLabelEs()
    {
        int popGain = (int) ( 10 + 2 * ( civData["slums"].owned + civData["tenements"].owned ) );
        return "+" + popGain + " de población máxima";
	}

	internal string DynamicPopulationLabelFr()
    {
        int popGain = (int) ( 10 + 2 * ( civData["slums"].owned + civData["tenements"].owned ) );
        // French puts the number last, so the same total of 20 reads "population max. +20".
        return "population max. +" + popGain;
	}

	internal string DynamicPopulationLabelJa()
    {
        int popGain = (int) ( 10 + 2 * ( civData["slums"].owned + civData["tenements"].owned ) );
        // The Japanese prefix already ends in a full-width plus sign, so the number is appended
        // directly with no separate "+" or space.
        return "人口上限を＋" + popGain;
	}

	internal string DynamicPopulationLabelRu()
    {
        int popGain = (int) ( 10 + 2 * ( civData["slums"].owned + civData["tenements"].owned ) );
        return "+" + popGain + " макс. населения";
	}

	internal string DynamicPopulationLabelZh()
    {
        int popGain = (int) ( 10 + 2 * ( civData["slums"].owned + civData["tenements"].owned ) );
        // The Chinese text places the number between a prefix and a trailing measure word, with a
        // space on each side.
        return "最高人口数增加 " + popGain + " 人";
	}

	/// <summary>
	/// Fixed +50 text, not derived from any civData count.
	/// </summary>
	internal string PopulationPlus50Label()
    {
        return "+50 max population";
	}

	internal string PopulationPlus50LabelDe()
    {
        return "+50 max. Bevölkerung";
	}

	internal string PopulationPlus50LabelEs()
    {
        return "+50 de población máxima";
	}

	internal string PopulationPlus50LabelFr()
    {
        return "population max. +50";
	}

	internal string PopulationPlus50LabelJa()
    {
        return "人口上限を＋50";
	}

	internal string PopulationPlus50LabelRu()
    {
        return "+50 макс. населения";
	}

	internal string PopulationPlus50LabelZh()
    {
        return "最高人口数增加 50 人";
	}

	/// <summary>
	/// The +200 in these storage labels is written into the text and is not read from
	/// BarnFoodCapacity, WoodstockCapacity or StonestockCapacity. Changing the per-building step in
	/// those methods therefore leaves these strings as they are.
	/// </summary>
	internal string FoodStorage200Label()
    {
        return "+200 food storage";
	}

	internal string FoodStorage200LabelDe()
    {
        return "+200 Essen lagern";
	}

	internal string FoodStorage200LabelEs()
    {
        return "+200 de almacenamiento comida";
	}

	internal string FoodStorage200LabelFr()
    {
        return "stockage des denrées +200";
	}

	internal string FoodStorage200LabelJa()
    {
        return "食料保存量を＋200";
	}

	internal string FoodStorage200LabelRu()
    {
        return "+200 к хранилищу пищи";
	}

	internal string FoodStorage200LabelZh()
    {
        return "食物存储量增加 200";
	}

	internal string WoodStorage200Label()
    {
        return "+200 wood storage";
	}

	internal string WoodStorage200LabelDe()
    {
        return "+200 Holz lagern";
	}

	internal string WoodStorage200LabelEs()
    {
        return "+200 de almacenamiento de leña";
	}

	internal string WoodStorage200LabelFr()
    {
        return "stockage de bois +200";
	}

	internal string WoodStorage200LabelJa()
    {
        return "木材保存量を＋200";
	}

	internal string WoodStorage200LabelRu()
    {
        return "+200 к хранилищу дерева";
	}

	internal string WoodStorage200LabelZh()
    {
        return "木料存储量增加 200";
	}

	internal string StoneStorage200Label()
    {
        return "+200 stone storage";
	}

	internal string StoneStorage200LabelDe()
    {
        return "+200 Steine lagern";
	}

	internal string StoneStorage200LabelEs()
    {
        return "+200 de almacenamiento piedra";
	}

	internal string StoneStorage200LabelFr()
    {
        return "stockage de pierres +200";
	}

	internal string StoneStorage200LabelJa()
    {
        return "石材保存量を＋200";
	}

	internal string StoneStorage200LabelRu()
    {
        return "+200 к хранилищу камня";
	}

	internal string StoneStorage200LabelZh()
    {
        return "石料存储量增加 200";
	}

	/// <summary>
	/// Constant false, like the other vulnerability checks earlier in the class.
	/// </summary>
	internal bool IsGraveyardVulnerable()
    {
        return false;
	}

	/// <summary>
	/// Chooses between two fixed grave counts depending on gravediggers ownership. Any nonzero
	/// count, including a negative one, selects the 1000 text, and only exactly zero selects 100.
	/// Each language variant below repeats the same test, so all of them agree on which figure
	/// appears.
	/// </summary>
	internal string GraveyardLabel()
    {
        return civData["gravediggers"].owned != 0 ? "+1000 graves" : "+100 graves";
	}

	internal string GraveyardLabelDe()
    {
        return civData["gravediggers"].owned != 0 ? "+1000 Gräber" : "+100 Gräber";
	}

	internal string GraveyardLabelEs()
    {
        return civData["gravediggers"].owned != 0 ? "+1000 tumbas" : "+100 tumbas";
	}

	internal string GraveyardLabelFr()
    {
        return civData["gravediggers"].owned != 0 ? "tombes +1000" : "tombes +100";
	}

	internal string GraveyardLabelJa()
    {
        return civData["gravediggers"].owned != 0 ? "+お墓 +1000" : "お墓 +100";
	}

	internal string GraveyardLabelRu()
    {
        return civData["gravediggers"].owned != 0 ? "+1000 могилы" : "+100 могилы";
	}

	internal string GraveyardLabelZh()
    {
        return civData["gravediggers"].owned != 0 ? "墓穴加 1000" : "墓穴加 100";
	}

	/// <summary>
	/// Passes quantity straight to DigGraves with no range check here, so zero or negative values
	/// reach it unchanged.
	/// </summary>
	internal void TriggerDigGraves(int quantity)
    {
        DigGraves(quantity);
	}

	/// <summary>
	/// Job capacity labels for single workers. The count of 1 is fixed in the text for every
	/// language of the tanner, blacksmith, healer and cleric groups.
	/// </summary>
	internal string TannerLabel()
    {
        return "Allows 1 tanner";
	}

	internal string TannerLabelDe()
    {
        return "Für 1 Gerber";
	}

	internal string TannerLabelEs()
    {
        return "Permite 1 curtidor";
	}

	internal string TannerLabelFr()
    {
        return "Abrite 1 tanneur";
	}

	internal string TannerLabelJa()
    {
        return "なめし皮工場を 1 つ建造します";
	}

	internal string TannerLabelRu()
    {
        return "Работает 1 кожник";
	}

	internal string TannerLabelZh()
    {
        return "可容纳 1 个制革工人";
	}

	internal string BlacksmithLabel()
    {
        return "Allows 1 blacksmith";
	}

	internal string BlacksmithLabelDe()
    {
        return "Für 1 Schmied";
	}

	internal string BlacksmithLabelEs()
    {
        return "Permite 1 herrero";
	}

	internal string BlacksmithLabelFr()
    {
        return "Abrite 1 forgeron";
	}

	internal string BlacksmithLabelJa()
    {
        return "鍛冶屋を 1 つ建造します";
	}

	internal string BlacksmithLabelRu()
    {
        return "Работает 1 кузнец";
	}

	internal string BlacksmithLabelZh()
    {
        return "可容纳 1 个铁匠";
	}

	internal string HealerLabel()
    {
        return "Allows 1 healer";
	}

	internal string HealerLabelDe()
    {
        return "Für 1 Heiler";
	}

	internal string HealerLabelEs()
    {
        return "Permite 1 sanador";
	}

	internal string HealerLabelFr()
    {
        return "Abrite 1 guérisseur";
	}

	internal string HealerLabelJa()
    {
        return "医師を 1 名雇います";
	}

	internal string HealerLabelRu()
    {
        return "Работает 1 целитель";
	}

	internal string HealerLabelZh()
    {
        return "可容纳 1 个治疗师";
	}

	internal string ClericLabel()
    {
        return "Allows 1 cleric";
	}

	internal string ClericLabelDe()
    {
        return "Für 1 Kleriker";
	}

	internal string ClericLabelEs()
    {
        return "Permite 1 clérigo";
	}

	internal string ClericLabelFr()
    {
        return "Abrite 1 ecclésiastique";
	}

	internal string ClericLabelJa()
    {
        return "聖職者を 1 名雇います";
	}

	internal string ClericLabelRu()
    {
        return "Работает 1 священник";
	}

	internal string ClericLabelZh()
    {
        return "可容纳 1 个牧师";
	}

	/// <summary>
	/// Raises mood by an amount that grows with quantity and shrinks as the population grows, but
	/// only once aesthetics is owned.
	/// </summary>
	internal void ApplyAestheticsMood(int quantity)
    {
        // Zero or negative aesthetics ownership returns before mood is called, so the method does
        // nothing until the upgrade is owned.
        if ( civData["aesthetics"].owned <= 0 ) return;
        // The division is done in floating point. Quantity 2 with population.current 100 passes 2
        // * 25 / 100 = 0.5 to mood. A population.current of 0 does not throw; it yields an
        // infinite argument, or NaN when quantity is also 0.
        mood( quantity * 25f / population.current );
	}

	/// <summary>
	/// Military capacity labels: 10 soldiers and 10 archers per building, 5 knights and 1 dragon,
	/// fixed in each language's text. The soldier figure of 10 equals the per-building multiplier
	/// in BarracksCapacity, and the archer figure equals the one in RangeCapacity.
	/// </summary>
	internal string SoldiersLabel()
    {
        return "Allows 10 soldiers";
	}

	internal string SoldiersLabelDe()
    {
        return "Für 10 Soldaten";
	}

	internal string SoldiersLabelEs()
    {
        return "Permite 10 soldados";
	}

	internal string SoldiersLabelFr()
    {
        return "Abrite 10 soldats";
	}

	internal string SoldiersLabelJa()
    {
        return "兵士を 10 名雇います";
	}

	internal string SoldiersLabelRu()
    {
        return "Вмещают 10 солдат";
	}

	internal string SoldiersLabelZh()
    {
        return "可容纳 10 个士兵";
	}

	/// <summary>
	/// Forwards the fixed value 12 to AdvanceGoal with no check first. AdvanceToGoal9, 11 and 13 do
	/// the same with their own values, and OpenTradingPost and OpenClanHall pass 10 and 22.
	/// </summary>
	internal void AdvanceToGoal12()
    {
        AdvanceGoal(12);
	}

	internal string ArchersLabel()
    {
        return "Allows 10 archers";
	}

	internal string ArchersLabelDe()
    {
        return "Für 10 Bogenschützen";
	}

	internal string ArchersLabelEs()
    {
        return "Permite 10 arqueros";
	}

	internal string ArchersLabelFr()
    {
        return "Abrite 10 archers";
	}

	internal string ArchersLabelJa()
    {
        return "射手 10 名雇います";
	}

	internal string ArchersLabelRu()
    {
        return "Вмещают 10 лучники";
	}

	internal string ArchersLabelZh()
    {
        return "可容纳 10 个弓箭手";
	}

	internal string KnightsLabel()
    {
        return "Allows 5 knights";
	}

	internal string KnightsLabelDe()
    {
        return "Für 5 Ritter";
	}

	internal string KnightsLabelEs()
    {
        return "Permite 5 caballeros";
	}

	internal string KnightsLabelFr()
    {
        return "Abrite 5 chevaliers";
	}

	internal string KnightsLabelJa()
    {
        return "騎士を 5 名雇います";
	}

	internal string KnightsLabelRu()
    {
        return "Оснащают 5 рыцарей";
	}

	internal string KnightsLabelZh()
    {
        return "可容纳 5 个骑士";
	}

	internal string DragonLabel()
    {
        return "Allows 1 dragon";
	}

	internal string DragonLabelDe()
    {
        return "Für 1 Drache";
	}

	internal string DragonLabelEs()
    {
        return "Permite un dragón";
	}

	internal string DragonLabelFr()
    {
        return "Abrite 1 dragon";
	}

	internal string DragonLabelJa()
    {
        return "ドラゴンを 1 匹雇います";
	}

	internal string DragonLabelRu()
    {
        return "Вмещают 1 дракона";
	}

	internal string DragonLabelZh()
    {
        return "可容纳 1 条龙";
	}

	/// <summary>
	/// Unlock descriptions for gathering byproducts. These return text only and change no
	/// production rate or civData entry.
	/// </summary>
	internal string FarmerSkinsLabel()
    {
        return "Farmers can collect skins";
	}

	internal string FarmerSkinsLabelDe()
    {
        return "Bauern können Häute sammeln";
	}

	internal string FarmerSkinsLabelEs()
    {
        return "Los granjeros recogen pieles";
	}

	internal string FarmerSkinsLabelFr()
    {
        return "Peaux collectées par fermiers";
	}

	internal string FarmerSkinsLabelJa()
    {
        return "農民が動物の皮を集めます";
	}

	internal string FarmerSkinsLabelRu()
    {
        return "Крестьяне могут собирать шкуры";
	}

	internal string FarmerSkinsLabelZh()
    {
        return "农夫可收集动物毛皮";
	}

	internal string LoggerHerbsLabel()
    {
        return "Loggers can collect herbs";
	}

	internal string LoggerHerbsLabelDe()
    {
        return "Holzfäll. können Kräuter samm.";
	}

	internal string LoggerHerbsLabelEs()
    {
        return "Los leñadores recogen hierbas";
	}

	internal string LoggerHerbsLabelFr()
    {
        return "Herbes ramassées par bûcherons";
	}

	internal string LoggerHerbsLabelJa()
    {
        return "木こりがハーブを集めます";
	}

	internal string LoggerHerbsLabelRu()
    {
        return "Лесорубы могут собирать травы";
	}

	internal string LoggerHerbsLabelZh()
    {
        return "伐木工人可收获草药";
	}

	internal string MinerOreLabel()
    {
        return "Miners can collect ore";
	}

	internal string MinerOreLabelDe()
    {
        return "Bergmänner können Erz abbauen";
	}

	internal string MinerOreLabelEs()
    {
        return "Los mineros recogen minerales";
	}

	internal string MinerOreLabelFr()
    {
        return "Minerai collecté par mineurs";
	}

	internal string MinerOreLabelJa()
    {
        return "鉱山労働者が鉱石を集めます";
	}

	internal string MinerOreLabelRu()
    {
        return "Шахтеры могут добывать руду";
	}

	internal string MinerOreLabelZh()
    {
        return "采矿工人可收集矿石";
	}

	/// <summary>
	/// UnlockBuildingsLabel, UnlockBuildingsLabelSet2 and UnlockBuildingsLabelSet3 return identical
	/// strings for each language, so callers get the same text whichever set they use.
	/// </summary>
	internal string UnlockBuildingsLabel()
    {
        return "Unlock more buildings";
	}

	internal string UnlockBuildingsLabelDe()
    {
        return "Mehr Gebäude freischalten";
	}

	internal string UnlockBuildingsLabelEs()
    {
        return "Desbloquea más edificios";
	}

	internal string UnlockBuildingsLabelFr()
    {
        return "Débloquer plus de bâtiments";
	}

	internal string UnlockBuildingsLabelJa()
    {
        return "さまざまな建物のロックを解除しましょう";
	}

	internal string UnlockBuildingsLabelRu()
    {
        return "Разблокирует больше зданий";
	}

	internal string UnlockBuildingsLabelZh()
    {
        return "解锁更多建筑";
	}

	/// <summary>
	/// Calls AdvanceGoal(9) on every invocation, with no check of current progress here.
	/// </summary>
	internal void AdvanceToGoal9()
    {
        AdvanceGoal(9);
	}

	/// <summary>
	/// FarmerFoodLabel and its Set2 through Set6 versions return identical text in every language;
	/// only the method name tells them apart.
	/// </summary>
	internal string FarmerFoodLabel()
    {
        return "Increase farmer food output";
	}

	internal string FarmerFoodLabelDe()
    {
        return "Mehr Nahrung vom Bauern";
	}

	internal string FarmerFoodLabelEs()
    {
        return "Aumenta prod. comida granjeros";
	}

	internal string FarmerFoodLabelFr()
    {
        return "Augmenter rendement denrées";
	}

	internal string FarmerFoodLabelJa()
    {
        return "農民の食料生産力を向上させます";
	}

	internal string FarmerFoodLabelRu()
    {
        return "Повышает сбор пищи крестьянами";
	}

	internal string FarmerFoodLabelZh()
    {
        return "提高农夫食物产量";
	}

	internal string FarmerFoodLabelSet2()
    {
        return "Increase farmer food output";
	}

	internal string FarmerFoodLabelSet2De()
    {
        return "Mehr Nahrung vom Bauern";
	}

	internal string FarmerFoodLabelSet2Es()
    {
        return "Aumenta prod. comida granjeros";
	}

	internal string FarmerFoodLabelSet2Fr()
    {
        return "Augmenter rendement denrées";
	}

	internal string FarmerFoodLabelSet2Ja()
    {
        return "農民の食料生産力を向上させます";
	}

	internal string FarmerFoodLabelSet2Ru()
    {
        return "Повышает сбор пищи крестьянами";
	}

	internal string FarmerFoodLabelSet2Zh()
    {
        return "提高农夫食物产量";
	}

	internal string FarmerFoodLabelSet3()
    {
        return "Increase farmer food output";
	}

	internal string FarmerFoodLabelSet3De()
    {
        return "Mehr Nahrung vom Bauern";
	}

	internal string FarmerFoodLabelSet3Es()
    {
        return "Aumenta prod. comida granjeros";
	}

	internal string FarmerFoodLabelSet3Fr()
    {
        return "Augmenter rendement denrées";
	}

	internal string FarmerFoodLabelSet3Ja()
    {
        return "農民の食料生産力を向上させます";
	}

	internal string FarmerFoodLabelSet3Ru()
    {
        return "Повышает сбор пищи крестьянами";
	}

	internal string FarmerFoodLabelSet3Zh()
    {
        return "提高农夫食物产量";
	}

	/// <summary>
	/// Describes the doubling BarnFoodCapacity applies: any positive granaries count makes each
	/// barn count twice in that formula.
	/// </summary>
	internal string BarnDoubleFoodLabel()
    {
        return "Barns store double food";
	}

	internal string BarnDoubleFoodLabelDe()
    {
        return "Scheunen fassen 2x mehr Nahrg.";
	}

	internal string BarnDoubleFoodLabelEs()
    {
        return "El granero duplica la comida";
	}

	internal string BarnDoubleFoodLabelFr()
    {
        return "Capacité des granges doublée";
	}

	internal string BarnDoubleFoodLabelJa()
    {
        return "食料倉庫の保存量が 2 倍になります";
	}

	internal string BarnDoubleFoodLabelRu()
    {
        return "Вместим. амбаров в 2 раза выше";
	}

	internal string BarnDoubleFoodLabelZh()
    {
        return "谷仓可容纳双倍食物";
	}

	/// <summary>
	/// Forwards to UpdateResourceTotals with no arguments and no checks.
	/// </summary>
	internal void RefreshResourceTotals()
    {
        UpdateResourceTotals();
	}

	/// <summary>
	/// ImproveSoldiersLabel and ImproveSoldiersLabelSet2 return identical text in every language.
	/// </summary>
	internal string ImproveSoldiersLabel()
    {
        return "Improve soldiers";
	}

	internal string ImproveSoldiersLabelDe()
    {
        return "Soldaten verbessern";
	}

	internal string ImproveSoldiersLabelEs()
    {
        return "Mejora los soldados";
	}

	internal string ImproveSoldiersLabelFr()
    {
        return "Améliorer les soldats";
	}

	internal string ImproveSoldiersLabelJa()
    {
        return "兵士を鍛え上げます";
	}

	internal string ImproveSoldiersLabelRu()
    {
        return "Улучшает солдатов";
	}

	internal string ImproveSoldiersLabelZh()
    {
        return "增强士兵";
	}

	internal string ImproveSoldiersLabelSet2()
    {
        return "Improve soldiers";
	}

	internal string ImproveSoldiersLabelSet2De()
    {
        return "Soldaten verbessern";
	}

	internal string ImproveSoldiersLabelSet2Es()
    {
        return "Mejora los soldados";
	}

	internal string ImproveSoldiersLabelSet2Fr()
    {
        return "Améliorer les soldats";
	}

	internal string ImproveSoldiersLabelSet2Ja()
    {
        return "兵士を鍛え上げます";
	}

	internal string ImproveSoldiersLabelSet2Ru()
    {
        return "Улучшает солдатов";
	}

	internal string ImproveSoldiersLabelSet2Zh()
    {
        return "增强士兵";
	}

	internal string BuildRangesLabel()
    {
        return "Build ranges";
	}

	internal string BuildRangesLabelDe()
    {
        return "Bogenschießen Bauen";
	}

	internal string BuildRangesLabelEs()
    {
        return "Construye tiro con arco";
	}

	internal string BuildRangesLabelFr()
    {
        return "Construire tir à l'arc";
	}

	internal string BuildRangesLabelJa()
    {
        return "アーチェリーレンジを構築";
	}

	internal string BuildRangesLabelRu()
    {
        return "Позволяет создавать тир";
	}

	internal string BuildRangesLabelZh()
    {
        return "修建射箭范围";
	}

	/// <summary>
	/// Static text for the clerics' piety upgrade in each language, reading no civData state.
	/// </summary>
	internal string PietyFromClericsLabel()
    {
        return "Increase piety from clerics";
	}

	internal string PietyFromClericsLabelDe()
    {
        return "Mehr Glauben über Kleriker";
	}

	internal string PietyFromClericsLabelEs()
    {
        return "Aumenta la fe por los clérigos";
	}

	internal string PietyFromClericsLabelFr()
    {
        return "+ de piété des ecclésiastiques";
	}

	internal string PietyFromClericsLabelJa()
    {
        return "聖職者が信仰心を向上させます";
	}

	internal string PietyFromClericsLabelRu()
    {
        return "Повышает веру от священников";
	}

	internal string PietyFromClericsLabelZh()
    {
        return "增加牧师虔诚度";
	}

	internal string UnlockBuildingsLabelSet2()
    {
        return "Unlock more buildings";
	}

	internal string UnlockBuildingsLabelSet2De()
    {
        return "Mehr Gebäude freischalten";
	}

	internal string UnlockBuildingsLabelSet2Es()
    {
        return "Desbloquea más edificios";
	}

	internal string UnlockBuildingsLabelSet2Fr()
    {
        return "Débloquer plus de bâtiments";
	}

	internal string UnlockBuildingsLabelSet2Ja()
    {
        return "さまざまな建物のロックを解除しましょう";
	}

	internal string UnlockBuildingsLabelSet2Ru()
    {
        return "Разблокирует больше зданий";
	}

	internal string UnlockBuildingsLabelSet2Zh()
    {
        return "解锁更多建筑";
	}

	/// <summary>
	/// The skins, herbs and ore labels here describe increased yields; the text is fixed and does
	/// not show how large the increase is.
	/// </summary>
	internal string MoreSkinsLabel()
    {
        return "Farmers collect more skins";
	}

	internal string MoreSkinsLabelDe()
    {
        return "Bauern sammeln mehr Haut";
	}

	internal string MoreSkinsLabelEs()
    {
        return "Los granj. recogen más pieles";
	}

	internal string MoreSkinsLabelFr()
    {
        return "Fermiers collectent + de peaux";
	}

	internal string MoreSkinsLabelJa()
    {
        return "農民がより多くの動物の皮を集めます";
	}

	internal string MoreSkinsLabelRu()
    {
        return "Крестьяне собирают больше шкур";
	}

	internal string MoreSkinsLabelZh()
    {
        return "农夫收集更多动物毛皮";
	}

	internal string MoreHerbsLabel()
    {
        return "Loggers collect more herbs";
	}

	internal string MoreHerbsLabelDe()
    {
        return "Holzfäller finden mehr Kräuter";
	}

	internal string MoreHerbsLabelEs()
    {
        return "Los leñad. recogen más hierbas";
	}

	internal string MoreHerbsLabelFr()
    {
        return "Bûcherons ramassent + d'herbes";
	}

	internal string MoreHerbsLabelJa()
    {
        return "木こりがより多くのハーブを集めます";
	}

	internal string MoreHerbsLabelRu()
    {
        return "Лесорубы дают больше трав";
	}

	internal string MoreHerbsLabelZh()
    {
        return "伐木工人收集更多草药";
	}

	internal string MoreOreLabel()
    {
        return "Miners collect more ore";
	}

	internal string MoreOreLabelDe()
    {
        return "Bergmänner bauen mehr Erz ab";
	}

	internal string MoreOreLabelEs()
    {
        return "Los min. recogen más minerales";
	}

	internal string MoreOreLabelFr()
    {
        return "Mineurs extraient + de minerai";
	}

	internal string MoreOreLabelJa()
    {
        return "鉱山労働者がより多くの鉱石を集めます";
	}

	internal string MoreOreLabelRu()
    {
        return "Шахтеры добывают больше руды";
	}

	internal string MoreOreLabelZh()
    {
        return "采矿工人收集更多矿石";
	}

	/// <summary>
	/// Fixed "+2 workers" text. HouseWorkersLabelSet2 returns the same strings, except that its
	/// Spanish version ends with a period.
	/// </summary>
	internal string HouseWorkersLabel()
    {
        return "Houses support +2 workers";
	}

	internal string HouseWorkersLabelDe()
    {
        return "Häuser sind für +2 Arbeiter";
	}

	internal string HouseWorkersLabelEs()
    {
        return "Las casas aceptan +2 trabajad";
	}

	internal string HouseWorkersLabelFr()
    {
        return "+ 2 places dans les maisons";
	}

	internal string HouseWorkersLabelJa()
    {
        return "1 軒の家は 2 名のワーカーをサポートします";
	}

	internal string HouseWorkersLabelRu()
    {
        return "Дома поддерживают +2 труженика";
	}

	internal string HouseWorkersLabelZh()
    {
        return "房屋支持增加 2 个工人";
	}

	/// <summary>
	/// RefreshPopulationUI and RefreshPopulationUISecond both just call UpdatePopulationUI, so they
	/// behave identically.
	/// </summary>
	internal void RefreshPopulationUI()
    {
        UpdatePopulationUI();
	}

	/// <summary>
	/// Returns the constant 0.01 whatever the game state; no upgrade count changes it.
	/// </summary>
	internal float EnemyDamageReductionRate()
    {
        return 0.01f;
	}

	internal string EnemyDamageLabel()
    {
        return "Enemies do less damage";
	}

	internal string EnemyDamageLabelDe()
    {
        return "Geringerer Schaden von Feinden";
	}

	internal string EnemyDamageLabelEs()
    {
        return "Los enemigos hacen menos daño";
	}

	internal string EnemyDamageLabelFr()
    {
        return "Moins de dégâts des ennemis";
	}

	internal string EnemyDamageLabelJa()
    {
        return "敵からのダメージが減ります";
	}

	internal string EnemyDamageLabelRu()
    {
        return "Враги наносят меньше урона";
	}

	internal string EnemyDamageLabelZh()
    {
        return "敌人产生较少的损坏";
	}

	internal string UnlockBuildingsLabelSet3()
    {
        return "Unlock more buildings";
	}

	internal string UnlockBuildingsLabelSet3De()
    {
        return "Mehr Gebäude freischalten";
	}

	internal string UnlockBuildingsLabelSet3Es()
    {
        return "Desbloquea más edificios";
	}

	internal string UnlockBuildingsLabelSet3Fr()
    {
        return "Débloquer plus de bâtiments";
	}

	internal string UnlockBuildingsLabelSet3Ja()
    {
        return "さまざまな建物のロックを解除しましょう";
	}

	internal string UnlockBuildingsLabelSet3Ru()
    {
        return "Разблокирует больше зданий";
	}

	internal string UnlockBuildingsLabelSet3Zh()
    {
        return "解锁更多建筑";
	}

	/// <summary>
	/// Static frequency-upgrade labels for skins and ore, one string per language with no numbers
	/// embedded.
	/// </summary>
	internal string SkinsFrequentLabel()
    {
        return "Collect skins more frequently";
	}

	internal string SkinsFrequentLabelDe()
    {
        return "Sammle Häute öfter ein";
	}

	internal string SkinsFrequentLabelEs()
    {
        return "Recoge pieles más a menudo";
	}

	internal string SkinsFrequentLabelFr()
    {
        return "Collecte peaux + fréquente";
	}

	internal string SkinsFrequentLabelJa()
    {
        return "より頻繁に動物の皮を集めます";
	}

	internal string SkinsFrequentLabelRu()
    {
        return "Собирайте шкуры чаще";
	}

	internal string SkinsFrequentLabelZh()
    {
        return "更频繁地收集动物毛皮";
	}

	internal string OreFrequentLabel()
    {
        return "Collect ore more frequently";
	}

	internal string OreFrequentLabelDe()
    {
        return "Baue Erz öfter ab";
	}

	internal string OreFrequentLabelEs()
    {
        return "Recoge mineral más a menudo";
	}

	internal string OreFrequentLabelFr()
    {
        return "Collecte minerai + fréquente";
	}

	internal string OreFrequentLabelJa()
    {
        return "より頻繁に鉱石を集めます";
	}

	internal string OreFrequentLabelRu()
    {
        return "Собирайте руду чаще";
	}

	internal string OreFrequentLabelZh()
    {
        return "更频繁地收集矿石";
	}

	internal string FarmerFoodLabelSet4()
    {
        return "Increase farmer food output";
	}

	internal string FarmerFoodLabelSet4De()
    {
        return "Mehr Nahrung vom Bauern";
	}

	internal string FarmerFoodLabelSet4Es()
    {
        return "Aumenta prod. comida granjeros";
	}

	internal string FarmerFoodLabelSet4Fr()
    {
        return "Augmenter rendement denrées";
	}

	internal string FarmerFoodLabelSet4Ja()
    {
        return "農民の食料生産力を向上させます";
	}

	internal string FarmerFoodLabelSet4Ru()
    {
        return "Повышает сбор пищи крестьянами";
	}

	internal string FarmerFoodLabelSet4Zh()
    {
        return "提高农夫食物产量";
	}

	internal string FarmerFoodLabelSet5()
    {
        return "Increase farmer food output";
	}

	internal string FarmerFoodLabelSet5De()
    {
        return "Mehr Nahrung vom Bauern";
	}

	internal string FarmerFoodLabelSet5Es()
    {
        return "Aumenta prod. comida granjeros";
	}

	internal string FarmerFoodLabelSet5Fr()
    {
        return "Augmenter rendement denrées";
	}

	internal string FarmerFoodLabelSet5Ja()
    {
        return "農民の食料生産力を向上させます";
	}

	internal string FarmerFoodLabelSet5Ru()
    {
        return "Повышает сбор пищи крестьянами";
	}

	internal string FarmerFoodLabelSet5Zh()
    {
        return "提高农夫食物产量";
	}

	internal string FarmerFoodLabelSet6()
    {
        return "Increase farmer food output";
	}

	internal string FarmerFoodLabelSet6De()
    {
        return "Mehr Nahrung vom Bauern";
	}

	internal string FarmerFoodLabelSet6Es()
    {
        return "Aumenta prod. comida granjeros";
	}

	internal string FarmerFoodLabelSet6Fr()
    {
        return "Augmenter rendement denrées";
	}

	internal string FarmerFoodLabelSet6Ja()
    {
        return "農民の食料生産力を向上させます";
	}

	internal string FarmerFoodLabelSet6Ru()
    {
        return "Повышает сбор пищи крестьянами";
	}

	internal string FarmerFoodLabelSet6Zh()
    {
        return "提高农夫食物产量";
	}

	internal string HouseWorkersLabelSet2()
    {
        return "Houses support +2 workers";
	}

	internal string HouseWorkersLabelSet2De()
    {
        return "Häuser sind für +2 Arbeiter";
	}

	internal string HouseWorkersLabelSet2Es()
    {
        return "Las casas aceptan +2 trabajad.";
	}

	internal string HouseWorkersLabelSet2Fr()
    {
        return "+ 2 places dans les maisons";
	}

	internal string HouseWorkersLabelSet2Ja()
    {
        return "1 軒の家は 2 名のワーカーをサポートします";
	}

	internal string HouseWorkersLabelSet2Ru()
    {
        return "Дома поддерживают +2 труженика";
	}

	internal string HouseWorkersLabelSet2Zh()
    {
        return "房屋支持增加 2 个工人";
	}

	internal void RefreshPopulationUISecond()
    {
        UpdatePopulationUI();
	}

	/// <summary>
	/// Tap upgrade labels. MoreTapResourcesLabel and its Set2 and Set3 versions return identical
	/// strings in each language.
	/// </summary>
	internal string TapResourcesLabel()
    {
        return "Increase tapping resources";
	}

	internal string TapResourcesLabelDe()
    {
        return "Mehr Ressourcen pro Berührung";
	}

	internal string TapResourcesLabelEs()
    {
        return "Aumenta recursos por toque";
	}

	internal string TapResourcesLabelFr()
    {
        return "Augmenter ressources manuelles";
	}

	internal string TapResourcesLabelJa()
    {
        return "タップで得られる資源量を向上させます";
	}

	internal string TapResourcesLabelRu()
    {
        return "Увеличивает ресурсы от касаний";
	}

	internal string TapResourcesLabelZh()
    {
        return "增加通过点按所获取的资源";
	}

	/// <summary>
	/// Static text for the raiding land upgrade, not derived from any civData count.
	/// </summary>
	internal string RaidingLandLabel()
    {
        return "More land from raiding";
	}

	internal string RaidingLandLabelDe()
    {
        return "Mehr Land pro Plünderung";
	}

	internal string RaidingLandLabelEs()
    {
        return "Mas tierras de asaltos";
	}

	internal string RaidingLandLabelFr()
    {
        return "Plus de terre via les pillages";
	}

	internal string RaidingLandLabelJa()
    {
        return "侵略してより土地を獲得します";
	}

	internal string RaidingLandLabelRu()
    {
        return "Больше земель при набегах";
	}

	internal string RaidingLandLabelZh()
    {
        return "通过袭击获得更多土地";
	}

	/// <summary>
	/// Static crowding text in each language, reading no population values.
	/// </summary>
	internal string LessCrowdUnhappinessLabel()
    {
        return "Less unhappiness from crowd";
	}

	internal string LessCrowdUnhappinessLabelDe()
    {
        return "Mehr Zufriedenheit im Volk";
	}

	internal string LessCrowdUnhappinessLabelEs()
    {
        return "Infel. por superpobl. reduc.";
	}

	internal string LessCrowdUnhappinessLabelFr()
    {
        return "Surpopulation tolérée";
	}

	internal string LessCrowdUnhappinessLabelJa()
    {
        return "人口密度が上がっても不満度は上がりにくくなります";
	}

	internal string LessCrowdUnhappinessLabelRu()
    {
        return "Мень. недоволь. перенаселением";
	}

	internal string LessCrowdUnhappinessLabelZh()
    {
        return "比较不易因拥挤感到沮丧";
	}

	/// <summary>
	/// Unlock text for armories, in the same build-unlock form as BuildRangesLabel and
	/// BuildCavesLabel.
	/// </summary>
	internal string BuildArmoriesLabel()
    {
        return "Build armories";
	}

	internal string BuildArmoriesLabelDe()
    {
        return "Waffenkammern Bauen";
	}

	internal string BuildArmoriesLabelEs()
    {
        return "Construye armerías";
	}

	internal string BuildArmoriesLabelFr()
    {
        return "besoin: arsenaux";
	}

	internal string BuildArmoriesLabelJa()
    {
        return "武器工場を構築";
	}

	internal string BuildArmoriesLabelRu()
    {
        return "Позволяет создавать оружейные";
	}

	internal string BuildArmoriesLabelZh()
    {
        return "修建兵工厂";
	}

	internal string TemplesHappinessLabel()
    {
        return "Temples increase happiness";
	}

	internal string TemplesHappinessLabelDe()
    {
        return "Mehr Fröhlichkeit pro Tempel";
	}

	internal string TemplesHappinessLabelEs()
    {
        return "Felicidad mejorada por templos";
	}

	internal string TemplesHappinessLabelFr()
    {
        return "Temples augmentent le bonheur";
	}

	internal string TemplesHappinessLabelJa()
    {
        return "寺院は幸福度を上げます";
	}

	internal string TemplesHappinessLabelRu()
    {
        return "Храмы повышают довольство";
	}

	internal string TemplesHappinessLabelZh()
    {
        return "寺庙增加幸福感";
	}

	internal string MoreTapResourcesLabel()
    {
        return "More tap resources";
	}

	internal string MoreTapResourcesLabelDe()
    {
        return "Mehr Ressourcen pro Berührung";
	}

	internal string MoreTapResourcesLabelEs()
    {
        return "Más recursos por toque";
	}

	internal string MoreTapResourcesLabelFr()
    {
        return "Plus de ressources manuelles";
	}

	internal string MoreTapResourcesLabelJa()
    {
        return "タップでより多くの資源をゲットできます";
	}

	internal string MoreTapResourcesLabelRu()
    {
        return "Больше ресурсов от касаний";
	}

	internal string MoreTapResourcesLabelZh()
    {
        return "点按可获更多资源";
	}

	internal string SpecialTapResourcesLabel()
    {
        return "More special tap resources";
	}

	internal string SpecialTapResourcesLabelDe()
    {
        return "Mehr Sonderressour. pro Berüh.";
	}

	internal string SpecialTapResourcesLabelEs()
    {
        return "Más recursos espec. por toque";
	}

	internal string SpecialTapResourcesLabelFr()
    {
        return "+ ressources spé. manuelles";
	}

	internal string SpecialTapResourcesLabelJa()
    {
        return "タップでゲットできるその他の特別資源です";
	}

	internal string SpecialTapResourcesLabelRu()
    {
        return "Больше спецресурсов от касаний";
	}

	internal string SpecialTapResourcesLabelZh()
    {
        return "点按可获更多特殊资源";
	}

	internal string BuildCavesLabel()
    {
        return "Build caves";
	}

	internal string BuildCavesLabelDe()
    {
        return "Höhlen bauen";
	}

	internal string BuildCavesLabelEs()
    {
        return "Construye cuevas";
	}

	internal string BuildCavesLabelFr()
    {
        return "Construire des grottes";
	}

	internal string BuildCavesLabelJa()
    {
        return "洞くつを掘ります";
	}

	internal string BuildCavesLabelRu()
    {
        return "Позволяет создавать пещеры";
	}

	internal string BuildCavesLabelZh()
    {
        return "修建洞穴";
	}

	internal string MoreTapResourcesLabelSet2()
    {
        return "More tap resources";
	}

	internal string MoreTapResourcesLabelSet2De()
    {
        return "Mehr Ressourcen pro Berührung";
	}

	internal string MoreTapResourcesLabelSet2Es()
    {
        return "Más recursos por toque";
	}

	internal string MoreTapResourcesLabelSet2Fr()
    {
        return "Plus de ressources manuelles";
	}

	internal string MoreTapResourcesLabelSet2Ja()
    {
        return "タップでより多くの資源をゲットできます";
	}

	internal string MoreTapResourcesLabelSet2Ru()
    {
        return "Больше ресурсов от касаний";
	}

	internal string MoreTapResourcesLabelSet2Zh()
    {
        return "点按可获更多资源";
	}

	/// <summary>
	/// Static text for extra graves per graveyard. Unlike GraveyardLabel, it does not depend on
	/// gravediggers ownership.
	/// </summary>
	internal string GravesPerGraveyardLabel()
    {
        return "More graves per graveyard";
	}

	internal string GravesPerGraveyardLabelDe()
    {
        return "Mehr Gräber";
	}

	internal string GravesPerGraveyardLabelEs()
    {
        return "Más tumbas";
	}

	internal string GravesPerGraveyardLabelFr()
    {
        return "Plus de tombes";
	}

	internal string GravesPerGraveyardLabelJa()
    {
        return "より多くのお墓";
	}

	internal string GravesPerGraveyardLabelRu()
    {
        return "Больше могилы";
	}

	internal string GravesPerGraveyardLabelZh()
    {
        return "更多墓穴";
	}

	internal string DivineHappinessLabel()
    {
        return "Unlocks Divine Happiness";
	}

	internal string DivineHappinessLabelDe()
    {
        return "Mehr Fröhlichkeit";
	}

	internal string DivineHappinessLabelEs()
    {
        return "Felicidad mejorada";
	}

	internal string DivineHappinessLabelFr()
    {
        return "augmentent le bonheur";
	}

	internal string DivineHappinessLabelJa()
    {
        return "幸福度を上げ";
	}

	internal string DivineHappinessLabelRu()
    {
        return "повышают довольство";
	}

	internal string DivineHappinessLabelZh()
    {
        return "增加幸福感";
	}

	/// <summary>
	/// Fixed text for the tower upgrade, reading no state.
	/// </summary>
	internal string BuildTowersFasterLabel()
    {
        return "Build towers faster";
	}

	internal string BuildTowersFasterLabelDe()
    {
        return "Bauen Sie Turm schneller";
	}

	internal string BuildTowersFasterLabelEs()
    {
        return "Construye la torre más rápido";
	}

	internal string BuildTowersFasterLabelFr()
    {
        return "Const. la tour la plus rapide";
	}

	internal string BuildTowersFasterLabelJa()
    {
        return "より高速なタワーを構築します";
	}

	internal string BuildTowersFasterLabelRu()
    {
        return "Построить башню быстрее";
	}

	internal string BuildTowersFasterLabelZh()
    {
        return "建塔更快";
	}

	internal string MoreTapResourcesLabelSet3()
    {
        return "More tap resources";
	}

	internal string MoreTapResourcesLabelSet3De()
    {
        return "Mehr Ressourcen pro Berührung";
	}

	internal string MoreTapResourcesLabelSet3Es()
    {
        return "Más recursos por toque";
	}

	internal string MoreTapResourcesLabelSet3Fr()
    {
        return "Plus de ressources manuelles";
	}

	internal string MoreTapResourcesLabelSet3Ja()
    {
        return "タップでより多くの資源をゲットできます";
	}

	internal string MoreTapResourcesLabelSet3Ru()
    {
        return "Больше ресурсов от касаний";
	}

	internal string MoreTapResourcesLabelSet3Zh()
    {
        return "点按可获更多资源";
	}

	/// <summary>
	/// Army unlock text. AdvanceToGoal11 below is a separate method that callers invoke themselves.
	/// </summary>
	internal string BuildArmyLabel()
    {
        return "Build an army";
	}

	internal string BuildArmyLabelDe()
    {
        return "Armee zusammenstellen";
	}

	internal string BuildArmyLabelEs()
    {
        return "Crea un ejército";
	}

	internal string BuildArmyLabelFr()
    {
        return "Monter une armée";
	}

	internal string BuildArmyLabelJa()
    {
        return "軍隊を組織します";
	}

	internal string BuildArmyLabelRu()
    {
        return "Позволяет строить армию";
	}

	internal string BuildArmyLabelZh()
    {
        return "建立军队";
	}

	/// <summary>
	/// Calls AdvanceGoal(11) unconditionally.
	/// </summary>
	internal void AdvanceToGoal11()
    {
        AdvanceGoal(11);
	}

	/// <summary>
	/// Label for the action OpenTradingPost performs. The text is static and does not show whether
	/// a trader has appeared.
	/// </summary>
	internal string TradingPostLabel()
    {
        return "Open the trading post";
	}

	internal string TradingPostLabelDe()
    {
        return "Handelsposten eröffnen";
	}

	internal string TradingPostLabelEs()
    {
        return "Abre un puesto de comercio";
	}

	internal string TradingPostLabelFr()
    {
        return "Ouvrir le comptoir commercial";
	}

	internal string TradingPostLabelJa()
    {
        return "交易所を開設します";
	}

	internal string TradingPostLabelRu()
    {
        return "Позволяет открыть торговлю";
	}

	internal string TradingPostLabelZh()
    {
        return "打开商栈";
	}

	/// <summary>
	/// Sets ForceTraderAppearance before calling tickTraders, so that tick already runs with the
	/// flag on, then advances the goal to 10. If the first two steps were swapped, the tick would
	/// run before the flag was set. The flag is not cleared here.
	/// </summary>
	internal void OpenTradingPost()
    {
        ForceTraderAppearance = true;
        tickTraders();
        AdvanceGoal(10);
	}

	/// <summary>
	/// Label for the action OpenClanHall performs; static text in each language.
	/// </summary>
	internal string ClanHallLabel()
    {
        return "Open the Clan Hall";
	}

	internal string ClanHallLabelDe()
    {
        return "Clan Halle eröffnen";
	}

	internal string ClanHallLabelEs()
    {
        return "Abre un sala clan";
	}

	internal string ClanHallLabelFr()
    {
        return "Ouvrir le hall de clan";
	}

	internal string ClanHallLabelJa()
    {
        return "アジトを開設します";
	}

	internal string ClanHallLabelRu()
    {
        return "Позволяет открыть кланхолла";
	}

	internal string ClanHallLabelZh()
    {
        return "打开氏族大厅";
	}

	/// <summary>
	/// Calls GainedCrewUpgrade and then AdvanceGoal(22) in that order, with no checks beforehand.
	/// </summary>
	internal void OpenClanHall()
    {
        GainedCrewUpgrade();
        AdvanceGoal(22);
	}

	/// <summary>
	/// Farmer rate built from six upgrade counts: a base of 0.4 plus 0.067 for each owned unit of
	/// domestication, ploughshares, irrigation, croprotation, selectivebreeding and fertilisers,
	/// then scaled by Menus.Tune for "TuneFarmerEfficiency". Example with a tuning value of 1: two
	/// upgrades owned give 0.4 + 0.134 = 0.534, and all six give 0.4 + 0.402 = 0.802.
	/// </summary>
	internal float FarmerEfficiency()
    {
        // The counts are summed directly, so an owned value above 1 adds 0.067 per unit. The
        // tuning factor multiplies the whole sum, including the 0.4 base, so a tuning value of 0
        // makes the rate 0.
        return ( 0.4f + 0.067f * ( civData["domestication"].owned + civData["ploughshares"].owned + civData["irrigation"].owned + civData["croprotation"].owned + civData["selectivebreeding"].owned + civData["fertilisers"].owned ) ) * Menus.Tune( "TuneFarmerEfficiency" );
	}

	/// <summary>
	/// Job description text for farmers, returned unchanged in each language.
	/// </summary>
	internal string GatherFoodLabel()
    {
        return "Gather food";
	}

	internal string GatherFoodLabelDe()
    {
        return "Nahrung besorgen";
	}

	internal string GatherFoodLabelEs()
    {
        return "Recogen comida";
	}

	internal string GatherFoodLabelFr()
    {
        return "Trouver des denrées";
	}

	internal string GatherFoodLabelJa()
    {
        return "食料を集めます";
	}

	internal string GatherFoodLabelRu()
    {
        return "Собрать пищу";
	}

	internal string GatherFoodLabelZh()
    {
        return "收集食物";
	}

	/// <summary>
	/// Fixed rate with no upgrade terms, unlike FarmerEfficiency. MinerEfficiency below is likewise
	/// fixed, at 0.2.
	/// </summary>
	internal float WoodcutterEfficiency()
    {
        return 0.5f;
	}

	internal string GatherWoodLabel()
    {
        return "Gather wood";
	}

	internal string GatherWoodLabelDe()
    {
        return "Holz sammeln";
	}

	internal string GatherWoodLabelEs()
    {
        return "Recogen leña";
	}

	internal string GatherWoodLabelFr()
    {
        return "Trouver du bois";
	}

	internal string GatherWoodLabelJa()
    {
        return "木材を集めます";
	}

	internal string GatherWoodLabelRu()
    {
        return "Собрать дерево";
	}

	internal string GatherWoodLabelZh()
    {
        return "收集木头";
	}

	internal float MinerEfficiency()
    {
        return 0.2f;
	}

	internal string GatherStoneLabel()
    {
        return "Gather stone";
	}

	internal string GatherStoneLabelDe()
    {
        return "Steine sammeln";
	}

	internal string GatherStoneLabelEs()
    {
        return "Recogen piedra";
	}

	internal string GatherStoneLabelFr()
    {
        return "Trouver des pierres";
	}

	internal string GatherStoneLabelJa()
    {
        return "石材を集めます";
	}

	internal string GatherStoneLabelRu()
    {
        return "Собрать камни";
	}

	internal string GatherStoneLabelZh()
    {
        return "收集石头";
	}

	/// <summary>
	/// Processing jobs pair a fixed rate with a building count read from civData: tanners 0.5 with
	/// tannery, blacksmiths 0.5 with smithy, healers 0.1 with apothecary, clerics 0.05 with temple.
	/// </summary>
	internal float TannerEfficiency()
    {
        return 0.5f;
	}

	/// <summary>
	/// Returns the raw owned count for tannery, with no cap or minimum. SmithyCount,
	/// ApothecaryCount and TempleCount do the same for their entries.
	/// </summary>
	internal float TanneryCount()
    {
        return civData["tannery"].owned;
	}

	/// <summary>
	/// Conversion job text for tanners, returned as a fixed string in each language.
	/// </summary>
	internal string ConvertSkinsLabel()
    {
        return "Convert skins to leather";
	}

	internal string ConvertSkinsLabelDe()
    {
        return "Verarbeiten Haut zu Leder";
	}

	internal string ConvertSkinsLabelEs()
    {
        return "Convierten las pieles en cuero";
	}

	internal string ConvertSkinsLabelFr()
    {
        return "Faire du cuir avec des peaux";
	}

	internal string ConvertSkinsLabelJa()
    {
        return "動物の皮を皮革製品に加工します";
	}

	internal string ConvertSkinsLabelRu()
    {
        return "Сделать кожу из шкур";
	}

	internal string ConvertSkinsLabelZh()
    {
        return "将动物毛皮变为皮革";
	}

	internal float BlacksmithEfficiency()
    {
        return 0.5f;
	}

	internal float SmithyCount()
    {
        return civData["smithy"].owned;
	}

	internal string ConvertOreLabel()
    {
        return "Convert ore to metal";
	}

	internal string ConvertOreLabelDe()
    {
        return "Wandeln Erz in Metall um";
	}

	internal string ConvertOreLabelEs()
    {
        return "Convierten el mineral en metal";
	}

	internal string ConvertOreLabelFr()
    {
        return "Faire du métal avec du minerai";
	}

	internal string ConvertOreLabelJa()
    {
        return "鉱石を金属に加工します";
	}

	internal string ConvertOreLabelRu()
    {
        return "Выплавить металл из руды";
	}

	internal string ConvertOreLabelZh()
    {
        return "将矿石变为金属";
	}

	internal float HealerEfficiency()
    {
        return 0.1f;
	}

	internal float ApothecaryCount()
    {
        return civData["apothecary"].owned;
	}

	/// <summary>
	/// Healer job text, a fixed string in each language.
	/// </summary>
	internal string CureSickLabel()
    {
        return "Cure sick workers";
	}

	internal string CureSickLabelDe()
    {
        return "Heilen die Kranke";
	}

	internal string CureSickLabelEs()
    {
        return "Curan a los enfermos";
	}

	internal string CureSickLabelFr()
    {
        return "Soigner les malades";
	}

	internal string CureSickLabelJa()
    {
        return "病気を治します";
	}

	internal string CureSickLabelRu()
    {
        return "Вылечить больных";
	}

	internal string CureSickLabelZh()
    {
        return "治疗疾病";
	}

	internal float ClericEfficiency()
    {
        return 0.05f;
	}

	internal float TempleCount()
    {
        return civData["temple"].owned;
	}

	/// <summary>
	/// The cleric job text names two duties, piety and burial, in a single string per language.
	/// </summary>
	internal string PietyBuryLabel()
    {
        return "Generate piety, bury corpses";
	}

	internal string PietyBuryLabelDe()
    {
        return "Stärk. Glauben,begrab. Leichen";
	}

	internal string PietyBuryLabelEs()
    {
        return "Predican, entierran cadáveres";
	}

	internal string PietyBuryLabelFr()
    {
        return "Piété et enterrements";
	}

	internal string PietyBuryLabelJa()
    {
        return "信仰心を育み、死体を埋葬します";
	}

	internal string PietyBuryLabelRu()
    {
        return "Поднять веру, похоронить трупы";
	}

	internal string PietyBuryLabelZh()
    {
        return "生成虔诚，埋葬尸体";
	}

	/// <summary>
	/// Labourer rate fixed at 1.0, the highest of the constant job rates in this class.
	/// </summary>
	internal float LabourerEfficiency()
    {
        return 1.0f;
	}

	/// <summary>
	/// Static description of the labourers' job in each language.
	/// </summary>
	internal string BuildWonderLabel()
    {
        return "Build wonder";
	}

	internal string BuildWonderLabelDe()
    {
        return "Wunder bauen";
	}

	internal string BuildWonderLabelEs()
    {
        return "Construye maravilla";
	}

	internal string BuildWonderLabelFr()
    {
        return "Construire merveille";
	}

	internal string BuildWonderLabelJa()
    {
        return "驚愕の建造物を構築";
	}

	internal string BuildWonderLabelRu()
    {
        return "Позволяет создавать чудо";
	}

	internal string BuildWonderLabelZh()
    {
        return "修建奇迹";
	}

	/// <summary>
	/// Hostile group rates are constants: wolves 0.02, bandits 0.05, barbarians 0.07. The bandit
	/// and barbarian values equal the offsets added in CombatModsWithBase and
	/// CombatModsWithHigherBase.
	/// </summary>
	internal float WolfEfficiency()
    {
        return 0.02f;
	}

	/// <summary>
	/// Hands the wolf entry from civData to doSlaughter. LootBandits and CauseHavocFromBarbarians
	/// do the same with the bandit entry and doLoot, and with the barbarian entry and doHavoc.
	/// </summary>
	internal void SlaughterWolves()
    {
        doSlaughter( civData["wolf"] );
	}

	internal float BanditEfficiency()
    {
        return 0.05f;
	}

	internal void LootBandits()
    {
        doLoot( civData["bandit"] );
	}

	internal float BarbarianEfficiency()
    {
        return 0.07f;
	}

	internal void CauseHavocFromBarbarians()
    {
        doHavoc( civData["barbarian"] );
	}

	/// <summary>
	/// Adds a fixed 0.05 to whatever calcCombatMods returns, so the result follows the shared
	/// combat modifiers at this offset. Example: a calcCombatMods value of 0.1 gives 0.15.
	/// </summary>
	internal float CombatModsWithBase()
    {
        return 0.05f + calcCombatMods();
	}

	/// <summary>
	/// Military cap of 10 per barracks, so 4 barracks allow 40. Past 99999999 barracks the constant
	/// 999999999f is returned instead; at the cutoff the formula gives 999999990, just under that
	/// constant.
	/// </summary>
	internal float BarracksCapacity()
    {
        float barracks = civData["barracks"].owned;
        return barracks <= 99999999 ? barracks * 10f : 999999999f;
	}

	/// <summary>
	/// Requirement text for barracks; these labels read nothing from civData or BarracksCapacity.
	/// </summary>
	internal string RequireBarracksLabel()
    {
        return "Require barracks";
	}

	internal string RequireBarracksLabelDe()
    {
        return "benötigen Baracken";
	}

	internal string RequireBarracksLabelEs()
    {
        return "Necessito: barracones";
	}

	internal string RequireBarracksLabelFr()
    {
        return "besoin: baraquements";
	}

	internal string RequireBarracksLabelJa()
    {
        return "必要とする: 兵士";
	}

	internal string RequireBarracksLabelRu()
    {
        return "нужно: казармы";
	}

	internal string RequireBarracksLabelZh()
    {
        return "需求: 兵营";
	}

	/// <summary>
	/// Calls AdvanceGoal(13) unconditionally.
	/// </summary>
	internal void AdvanceToGoal13()
    {
        AdvanceGoal(13);
	}

	/// <summary>
	/// Same as CombatModsWithBase but with a 0.07 offset instead of 0.05. A calcCombatMods value of
	/// 0.1 gives 0.17.
	/// </summary>
	internal float CombatModsWithHigherBase()
    {
        return 0.07f + calcCombatMods();
	}

	/// <summary>
	/// Ranges follow the barracks rule: 10 per range, so 3 ranges give 30, with the same 99999999
	/// cutoff to 999999999f.
	/// </summary>
	internal float RangeCapacity()
    {
        float ranges = civData["range"].owned;
        return ranges <= 99999999 ? ranges * 10f : 999999999f;
	}

    /// <summary>
    /// Fixed requirement text for ranges. Like the barracks labels, it reads no civData state.
    /// </summary>
    internal string RequireRangesLabel()
    {
        return "Require ranges";
    }

    internal string RequireRangesLabelDe()
    {
        return "benötigen Bogenschießen";
    }

    internal string RequireRangesLabelEs()
    {
        return "Necessito: tiro con arco";
    }

    internal string RequireRangesLabelFr()
    {
        return "besoin: tir à l'arc";
    }
}
