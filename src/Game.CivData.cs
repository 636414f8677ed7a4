/*
 * Builds the game's whole catalogue in one pass. SetupCivData replaces civData with a fresh
 * dictionary and fills it with resources, buildings, upgrades and units, each a CivObj stored
 * under its id string. Costs (require) and unlock conditions (prereqs) are Req pairs whose first
 * argument is another id in the same dictionary, so the entries form a dependency graph that only
 * resolves once every entry is stored. Little behaviour is computed here: limits, efficiencies,
 * vulnerability checks, effect texts and gain or win hooks are delegates bound to this Game
 * instance, stored now and invoked later by whatever reads civData. The method must therefore run
 * before any code looks entries up, and running it again swaps in a new set of CivObj instances.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class Game : MonoBehaviour
{
    /// <summary>
    /// Being virtual, an override in a derived class replaces the whole catalogue unless it calls
    /// this version. Every Req id used below is also defined below (all resources, buildings and
    /// upgrades that appear in a require or prereqs list get their own entry here), so the method
    /// is self-contained: adding a Req that names an id not registered here leaves a dangling
    /// reference that only shows up when something resolves it.
    /// </summary>
    public virtual void SetupCivData()
    {
        // A new dictionary is assigned rather than the old one cleared, so code still holding the
        // previous dictionary or its CivObj entries keeps those objects, which are no longer
        // reachable through civData. Every entry below is stored with the indexer, so a repeated
        // id silently replaces the earlier CivObj instead of throwing as Add would.
        civData = new Dictionary<string, CivObj>();
        // One local reference is reused for every entry. CivObj can be initialised to null, so it
        // is a reference type and the dictionary holds the very object obj points at. Each block
        // must therefore start with a new CivObj before any field is written; otherwise the writes
        // would land on the entry already stored under the previous id.
        CivObj obj = null;
        // The string given to the CivObj constructor is the only category marker set in this
        // method: "Resource", "Building", "Upgrade" or "Unit". Entries are written grouped by
        // category in that order, and any field a block does not assign keeps whatever value
        // CivObj gives it on construction.
        obj = new CivObj("Resource");
        // id is both the dictionary key and the string other entries name in Req, so renaming an
        // id means updating every Req that mentions it. It has to be set before the civData
        // assignment at the end of the block, because storing under a null key makes the
        // Dictionary indexer throw ArgumentNullException.
        obj.id = "food";
        // Bulk resources, freeLand and the upgrades fill name and its six translations, while
        // countable things (skins, herbs, corpses, most buildings and every unit) fill singular
        // and plural forms instead; no entry here fills both sets, so code that displays an entry
        // has to pick whichever set is populated.
        obj.name = "food";
        obj.nameGerman = "Nahrung";
        obj.nameSpanish = "comida";
        obj.nameFrench = "denrées";
        obj.nameJapanese = "食料";
        obj.nameRussian = "пища";
        obj.nameChinese = "食物";
        // Only food, wood and stone get subType "basic", and only they get a specialMaterial and
        // an activity. Each specialMaterial is the id of another resource defined below: food
        // points at skins, wood at herbs and stone at ore.
        obj.subType = "basic";
        obj.specialMaterial = "skins";
        obj.activity = "foraging";
        // limit receives a delegate to BarnFoodCapacity wrapped by ValueSourceAdapter.Adapt, not a
        // number. The capacity method is not called here, so the cap follows whatever state it
        // reads each time the limit is queried. Among resources only food, wood and stone are
        // given a limit in this method.
        obj.limit = ValueSourceAdapter.Adapt(new FloatGetter(BarnFoodCapacity));
        // The image value is read from this Game instance at the moment SetupCivData runs. If
        // ResourceFoodImage and the other image members are assigned only after this method, the
        // entries keep the earlier value, so those members must be ready before the catalogue is
        // built.
        obj.image = ResourceFoodImage;
        // The entry is stored only after all its fields are set. Since obj is a reference, a field
        // written after this line but before obj is reassigned would still change the stored
        // entry.
        civData[obj.id] = obj;
        obj = new CivObj("Resource");
        obj.id = "wood";
        obj.name = "wood";
        obj.nameGerman = "Holz";
        obj.nameSpanish = "leña";
        obj.nameFrench = "bois";
        obj.nameJapanese = "木材";
        obj.nameRussian = "дерево";
        obj.nameChinese = "木头";
        obj.subType = "basic";
        obj.specialMaterial = "herbs";
        obj.activity = "woodcutting";
        // Same shape as food: the wood cap is a delegate to WoodstockCapacity evaluated on demand,
        // and the entry's specialMaterial names herbs, which has its own entry further down.
        obj.limit = ValueSourceAdapter.Adapt(new FloatGetter(WoodstockCapacity));
        obj.image = ResourceWoodImage;
        civData[obj.id] = obj;
        obj = new CivObj("Resource");
        obj.id = "stone";
        obj.name = "stone";
        obj.nameGerman = "Stein";
        obj.nameSpanish = "piedra";
        obj.nameFrench = "pierres";
        obj.nameJapanese = "石材";
        obj.nameRussian = "камни";
        obj.nameChinese = "石头";
        obj.subType = "basic";
        obj.specialMaterial = "ore";
        obj.activity = "mining";
        // Stone's cap comes from StonestockCapacity, also evaluated on demand. Its specialMaterial
        // names ore. These three capped resources are the ones most costs below draw on: every
        // building here lists wood among its costs.
        obj.limit = ValueSourceAdapter.Adapt(new FloatGetter(StonestockCapacity));
        obj.image = ResourceStoneImage;
        civData[obj.id] = obj;
        obj = new CivObj("Resource");
        // skins is a countable resource, so it fills singular and plural rather than name. It is
        // spent by tent, hut, tannery and skinning, and in growing amounts by writing (500),
        // administration and codeoflaws (1000 each), selectivebreeding (5000), philosophy
        // (100000000) and industry (200000000).
        obj.id = "skins";
        obj.singular = "skin";
        obj.singularGerman = "Haut";
        obj.singularSpanish = "piel";
        obj.singularFrench = "peau";
        obj.singularJapanese = "動物の皮";
        obj.singularRussian = "шкура";
        obj.singularChinese = "动物毛皮";
        obj.plural = "skins";
        obj.pluralGerman = "Haut";
        obj.pluralSpanish = "pieles";
        obj.pluralFrench = "peaux";
        obj.pluralJapanese = "動物の皮";
        obj.pluralRussian = "шкуры";
        obj.pluralChinese = "动物毛皮";
        obj.image = ResourceSkinsImage;
        civData[obj.id] = obj;
        obj = new CivObj("Resource");
        // herbs appears in the costs of graveyard (50), apothecary (2), harvesting (10), gardening
        // (40), croprotation (5000), archer (20) and three late upgrades whose herb costs run from
        // 10000000 to 200000000.
        obj.id = "herbs";
        obj.singular = "herb";
        obj.singularGerman = "Kraut";
        obj.singularSpanish = "hierba";
        obj.singularFrench = "herbe";
        obj.singularJapanese = "ハーブ";
        obj.singularRussian = "трава";
        obj.singularChinese = "草药";
        obj.plural = "herbs";
        obj.pluralGerman = "Kräuter";
        obj.pluralSpanish = "hierbas";
        obj.pluralFrench = "herbes";
        obj.pluralJapanese = "ハーブ";
        obj.pluralRussian = "травы трава";
        obj.pluralChinese = "草药";
        obj.image = ResourceHerbsImage;
        civData[obj.id] = obj;
        obj = new CivObj("Resource");
        // ore has no subType, limit or specialMaterial of its own; it is named as stone's
        // specialMaterial. Costs that use it: smithy 2, prospecting 10, fertilisers 5000, wealth
        // 1500000 and bricklaying 70000000.
        obj.id = "ore";
        obj.name = "ore";
        obj.nameGerman = "Erz";
        obj.nameSpanish = "mineral";
        obj.nameFrench = "minerai";
        obj.nameJapanese = "鉱石";
        obj.nameRussian = "руда";
        obj.nameChinese = "矿石";
        obj.image = ResourceOreImage;
        civData[obj.id] = obj;
        obj = new CivObj("Resource");
        // leather is only ever consumed in this catalogue, never produced by a field set here. It
        // is a cost of mansion, range, armory, cave, domestication, butchering, shields,
        // macerating, standard, crew, soldier, archer, wealth and bricklaying.
        obj.id = "leather";
        obj.name = "leather";
        obj.nameGerman = "Leder";
        obj.nameSpanish = "cuero";
        obj.nameFrench = "cuir";
        obj.nameJapanese = "皮革製品";
        obj.nameRussian = "кожа";
        obj.nameChinese = "皮革";
        obj.image = ResourceLeatherImage;
        civData[obj.id] = obj;
        obj = new CivObj("Resource");
        // metal is spent by barracks (10), ploughshares (20), extraction (40), weaponry (500),
        // flensing (1000), standard and crew (200 each), soldier (10), knight (100), gravediggers
        // (60000000) and industry (300000000).
        obj.id = "metal";
        obj.name = "metal";
        obj.nameGerman = "Metall";
        obj.nameSpanish = "metal";
        obj.nameFrench = "métal";
        obj.nameJapanese = "金属";
        obj.nameRussian = "металл";
        obj.nameChinese = "金属";
        obj.image = ResourceMetalImage;
        civData[obj.id] = obj;
        obj = new CivObj("Resource");
        // piety is the main cost of the late research. For example, royalty needs 20000, thedeep
        // 50000, wealth 4000000 and industry 300000000; knight and dragon units also spend it.
        obj.id = "piety";
        obj.name = "piety";
        obj.nameGerman = "Glauben";
        obj.nameSpanish = "fe";
        obj.nameFrench = "piété";
        obj.nameJapanese = "信仰心";
        obj.nameRussian = "вера";
        obj.nameChinese = "虔诚";
        // vulnerable takes a BoolGetter delegate, evaluated whenever it is read, so the answer can
        // change during play instead of being fixed at setup. Only piety, gold, corpses, freeLand
        // and graveyard set it in this method; every other entry keeps the CivObj value for
        // vulnerable.
        obj.vulnerable = new BoolGetter(IsPietyVulnerable);
        obj.image = ResourcePietyImage;
        civData[obj.id] = obj;
        obj = new CivObj("Resource");
        obj.id = "gold";
        obj.name = "gold";
        obj.nameGerman = "Gold";
        obj.nameSpanish = "oro";
        obj.nameFrench = "or";
        obj.nameJapanese = "ゴールド";
        obj.nameRussian = "золото";
        obj.nameChinese = "黄金";
        obj.vulnerable = new BoolGetter(IsGoldVulnerable);
        // initOwned is a starting amount. Gold begins at 50 and freeLand at 500; no other entry
        // assigns initOwned here. No Req anywhere in this method names gold, so it is never a cost
        // or prerequisite in this catalogue.
        obj.initOwned = 50;
        obj.image = ResourceGoldImage;
        civData[obj.id] = obj;
        obj = new CivObj("Resource");
        // corpses is the only resource given no image in this method, so anything that draws
        // resource icons sees the CivObj value of image for it. Like gold, it is named by no Req.
        obj.id = "corpses";
        obj.singular = "corpse";
        obj.singularGerman = "Leiche";
        obj.singularSpanish = "cadáver";
        obj.singularFrench = "cadavre";
        obj.singularJapanese = "死体";
        obj.singularRussian = "трупа";
        obj.singularChinese = "尸体";
        obj.plural = "corpses";
        obj.pluralGerman = "Leichen";
        obj.pluralSpanish = "cadáveres";
        obj.pluralFrench = "cadavres";
        obj.pluralJapanese = "死体";
        obj.pluralRussian = "трупы";
        obj.pluralChinese = "尸体";
        obj.vulnerable = new BoolGetter(IsCorpsesVulnerable);
        civData[obj.id] = obj;
        // freeLand is registered as a Building with subType "land", yet it is labelled with name
        // like a resource rather than with singular and plural like the other buildings. Its 500
        // initOwned is the largest starting amount set here.
        obj = new CivObj("Building");
        obj.id = "freeLand";
        obj.name = "land";
        obj.nameGerman = "Freiland";
        obj.nameSpanish = "t. libre";
        obj.nameFrench = "terres";
        obj.nameJapanese = "所有者のいない土地";
        obj.nameRussian = "свободно";
        obj.nameChinese = "自由土地";
        obj.subType = "land";
        // freeLand is the only entry that sets prereqs and require to null explicitly. Code
        // reading those fields for it therefore gets null, not an empty array, and must check for
        // that before iterating.
        obj.prereqs = null;
        obj.require = null;
        obj.vulnerable = new BoolGetter(IsFreeLandVulnerable);
        obj.initOwned = 500;
        // Each language gets its own TextGetter delegate, invoked when the text is needed, so
        // effect texts can include values computed at that time. Seven are set per entry: English
        // and six translations. An entry that skips a language keeps the CivObj value for that
        // field.
        obj.effectText = new TextGetter(ConquerNeighborsLabel);
        obj.effectTextGerman = new TextGetter(ConquerNeighborsLabelDe);
        obj.effectTextSpanish = new TextGetter(ConquerNeighborsLabelEs);
        obj.effectTextFrench = new TextGetter(ConquerNeighborsLabelFr);
        obj.effectTextJapanese = new TextGetter(ConquerNeighborsLabelJa);
        obj.effectTextRussian = new TextGetter(ConquerNeighborsLabelRu);
        obj.effectTextChinese = new TextGetter(ConquerNeighborsLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Building");
        // tent has no prereqs, so it is the one dwelling open from the start, costing only 2 wood
        // and 2 skins. Every later dwelling first needs research: hut and cottage need masonry,
        // house needs construction and mansion needs architecture.
        obj.id = "tent";
        obj.singular = "tent";
        obj.singularGerman = "Zelt";
        obj.singularSpanish = "tienda";
        obj.singularFrench = "tente";
        obj.singularJapanese = "テント";
        obj.singularRussian = "шалаша";
        obj.singularChinese = "帐篷";
        obj.plural = "tents";
        obj.pluralGerman = "Zelte";
        obj.pluralSpanish = "tiendas";
        obj.pluralFrench = "tentes";
        obj.pluralJapanese = "テント";
        obj.pluralRussian = "шалаши";
        obj.pluralChinese = "帐篷";
        obj.require = new [] {
            new Req("wood", 2),
            new Req("skins", 2)
        };
        obj.effectText = new TextGetter(PopulationPlus1Label);
        obj.effectTextGerman = new TextGetter(PopulationPlus1LabelDe);
        obj.effectTextSpanish = new TextGetter(PopulationPlus1LabelEs);
        obj.effectTextFrench = new TextGetter(PopulationPlus1LabelFr);
        obj.effectTextJapanese = new TextGetter(PopulationPlus1LabelJa);
        obj.effectTextRussian = new TextGetter(PopulationPlus1LabelRu);
        obj.effectTextChinese = new TextGetter(PopulationPlus1LabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Building");
        obj.id = "hut";
        obj.singular = "hut";
        obj.singularGerman = "Hütte";
        obj.singularSpanish = "choza";
        obj.singularFrench = "hutte";
        obj.singularJapanese = "小屋";
        obj.singularRussian = "хижина";
        obj.singularChinese = "棚屋";
        obj.plural = "huts";
        obj.pluralGerman = "Hütten";
        obj.pluralSpanish = "chozas";
        obj.pluralFrench = "huttes";
        obj.pluralJapanese = "小屋";
        obj.pluralRussian = "хижины";
        obj.pluralChinese = "棚屋";
        // masonry is an Upgrade that is only added much further down. Naming a later id is fine as
        // long as nothing resolves the Req before SetupCivData returns, because by then every id
        // is in civData.
        obj.prereqs = new [] {
            new Req("masonry", 1)
        };
        // hut costs 20 wood and 1 skin, a tenfold wood increase over the tent with half the skins.
        obj.require = new [] {
            new Req("wood", 20),
            new Req("skins", 1)
        };
        obj.effectText = new TextGetter(PopulationPlus3Label);
        obj.effectTextGerman = new TextGetter(PopulationPlus3LabelDe);
        obj.effectTextSpanish = new TextGetter(PopulationPlus3LabelEs);
        obj.effectTextFrench = new TextGetter(PopulationPlus3LabelFr);
        obj.effectTextJapanese = new TextGetter(PopulationPlus3LabelJa);
        obj.effectTextRussian = new TextGetter(PopulationPlus3LabelRu);
        obj.effectTextChinese = new TextGetter(PopulationPlus3LabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Building");
        obj.id = "cottage";
        obj.singular = "cottage";
        obj.singularGerman = "Häuschen";
        obj.singularSpanish = "cabaña";
        obj.singularFrench = "chaumière";
        obj.singularJapanese = "小さな家";
        obj.singularRussian = "изба";
        obj.singularChinese = "村舍";
        obj.plural = "cottages";
        obj.pluralGerman = "Häuschen";
        obj.pluralSpanish = "cabañas";
        obj.pluralFrench = "chaumières";
        obj.pluralJapanese = "小さな家";
        obj.pluralRussian = "избы";
        obj.pluralChinese = "村舍";
        // cottage stays at the masonry tier but shifts the cost to stone: 10 wood and 30 stone,
        // against the hut's 20 wood and 1 skin.
        obj.prereqs = new [] {
            new Req("masonry", 1)
        };
        obj.require = new [] {
            new Req("wood", 10),
            new Req("stone", 30)
        };
        obj.effectText = new TextGetter(PopulationPlus6Label);
        obj.effectTextGerman = new TextGetter(PopulationPlus6LabelDe);
        obj.effectTextSpanish = new TextGetter(PopulationPlus6LabelEs);
        obj.effectTextFrench = new TextGetter(PopulationPlus6LabelFr);
        obj.effectTextJapanese = new TextGetter(PopulationPlus6LabelJa);
        obj.effectTextRussian = new TextGetter(PopulationPlus6LabelRu);
        obj.effectTextChinese = new TextGetter(PopulationPlus6LabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Building");
        obj.id = "house";
        obj.singular = "house";
        obj.singularGerman = "Haus";
        obj.singularSpanish = "casa";
        obj.singularFrench = "maison";
        obj.singularJapanese = "家";
        obj.singularRussian = "дома";
        obj.singularChinese = "房屋";
        obj.plural = "houses";
        obj.pluralGerman = "Häuser";
        obj.pluralSpanish = "casas";
        obj.pluralFrench = "maisons";
        obj.pluralJapanese = "家";
        obj.pluralRussian = "домы";
        obj.pluralChinese = "房屋";
        // house moves up to the construction tier. Construction costs 1000 wood and 1000 stone and
        // itself needs masonry (100 wood, 100 stone). So the first house takes 100 + 1000 + 30 =
        // 1130 wood and 100 + 1000 + 70 = 1170 stone in total.
        obj.prereqs = new [] {
            new Req("construction", 1)
        };
        obj.require = new [] {
            new Req("wood", 30),
            new Req("stone", 70)
        };
        obj.effectText = new TextGetter(DynamicPopulationLabel);
        obj.effectTextGerman = new TextGetter(DynamicPopulationLabelDe);
        obj.effectTextSpanish = new TextGetter(DynamicPopulationLabelEs);
        obj.effectTextFrench = new TextGetter(DynamicPopulationLabelFr);
        obj.effectTextJapanese = new TextGetter(DynamicPopulationLabelJa);
        obj.effectTextRussian = new TextGetter(DynamicPopulationLabelRu);
        obj.effectTextChinese = new TextGetter(DynamicPopulationLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Building");
        obj.id = "mansion";
        obj.singular = "mansion";
        obj.singularGerman = "Herrenhaus";
        obj.singularSpanish = "caserones";
        obj.singularFrench = "manoir";
        obj.singularJapanese = "豪邸";
        obj.singularRussian = "особнякиа";
        obj.singularChinese = "豪宅";
        obj.plural = "mansions";
        obj.pluralGerman = "Herrenhäuser";
        obj.pluralSpanish = "caserones";
        obj.pluralFrench = "manoirs";
        obj.pluralJapanese = "豪邸";
        obj.pluralRussian = "особняки";
        obj.pluralChinese = "豪宅";
        // mansion sits behind architecture, which needs construction, which needs masonry. Tracing
        // the chain: 100 + 1000 + 10000 + 200 = 11300 wood and the same 11300 stone, plus the
        // mansion's own 20 leather. That makes it the most expensive dwelling.
        obj.prereqs = new [] {
            new Req("architecture", 1)
        };
        obj.require = new [] {
            new Req("wood", 200),
            new Req("stone", 200),
            new Req("leather", 20)
        };
        obj.effectText = new TextGetter(PopulationPlus50Label);
        obj.effectTextGerman = new TextGetter(PopulationPlus50LabelDe);
        obj.effectTextSpanish = new TextGetter(PopulationPlus50LabelEs);
        obj.effectTextFrench = new TextGetter(PopulationPlus50LabelFr);
        obj.effectTextJapanese = new TextGetter(PopulationPlus50LabelJa);
        obj.effectTextRussian = new TextGetter(PopulationPlus50LabelRu);
        obj.effectTextChinese = new TextGetter(PopulationPlus50LabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Building");
        obj.id = "barn";
        obj.singular = "barn";
        obj.singularGerman = "Scheune";
        obj.singularSpanish = "granero";
        obj.singularFrench = "grange";
        obj.singularJapanese = "食料倉庫";
        obj.singularRussian = "амбара";
        obj.singularChinese = "谷仓";
        obj.plural = "barns";
        obj.pluralGerman = "Scheunen";
        obj.pluralSpanish = "graneros";
        obj.pluralFrench = "granges";
        obj.pluralJapanese = "食料倉庫";
        obj.pluralRussian = "амбары";
        obj.pluralChinese = "谷仓";
        // barn, woodstock and stonestock each cost 100 wood and have no prereqs, so all three
        // storage buildings can be built from the start. None of them has a hook; their effect
        // shows only through effect texts here.
        obj.require = new [] {
            new Req("wood", 100)
        };
        obj.effectText = new TextGetter(FoodStorage200Label);
        obj.effectTextGerman = new TextGetter(FoodStorage200LabelDe);
        obj.effectTextSpanish = new TextGetter(FoodStorage200LabelEs);
        obj.effectTextFrench = new TextGetter(FoodStorage200LabelFr);
        obj.effectTextJapanese = new TextGetter(FoodStorage200LabelJa);
        obj.effectTextRussian = new TextGetter(FoodStorage200LabelRu);
        obj.effectTextChinese = new TextGetter(FoodStorage200LabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Building");
        // The id woodstock differs from the displayed singular "shed". Req lists and dictionary
        // lookups use the id, while text uses the singular and plural fields, so the two must not
        // be swapped when editing.
        obj.id = "woodstock";
        obj.singular = "shed";
        obj.singularGerman = "Schuppen";
        obj.singularSpanish = "cobertizo";
        obj.singularFrench = "remise";
        obj.singularJapanese = "木材倉庫";
        obj.singularRussian = "сараи";
        obj.singularChinese = "木料存储棚";
        obj.plural = "sheds";
        obj.pluralGerman = "Schuppen";
        obj.pluralSpanish = "cobertizos";
        obj.pluralFrench = "remises";
        obj.pluralJapanese = "木材倉庫";
        obj.pluralRussian = "сараи";
        obj.pluralChinese = "木料存储棚";
        obj.require = new [] {
            new Req("wood", 100)
        };
        obj.effectText = new TextGetter(WoodStorage200Label);
        obj.effectTextGerman = new TextGetter(WoodStorage200LabelDe);
        obj.effectTextSpanish = new TextGetter(WoodStorage200LabelEs);
        obj.effectTextFrench = new TextGetter(WoodStorage200LabelFr);
        obj.effectTextJapanese = new TextGetter(WoodStorage200LabelJa);
        obj.effectTextRussian = new TextGetter(WoodStorage200LabelRu);
        obj.effectTextChinese = new TextGetter(WoodStorage200LabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Building");
        // As with woodstock, the id stonestock is what any Req or lookup must use; "basin" and
        // "basins" are display text only.
        obj.id = "stonestock";
        obj.singular = "basin";
        obj.singularGerman = "Halden";
        obj.singularSpanish = "cantera";
        obj.singularFrench = "cuvette";
        obj.singularJapanese = "石材倉庫";
        obj.singularRussian = "котлованы";
        obj.singularChinese = "石料存储棚";
        obj.plural = "basins";
        obj.pluralGerman = "Halden";
        obj.pluralSpanish = "canteras";
        obj.pluralFrench = "cuvettes";
        obj.pluralJapanese = "石材倉庫";
        obj.pluralRussian = "котлованы";
        obj.pluralChinese = "石料存储棚";
        obj.require = new [] {
            new Req("wood", 100)
        };
        obj.effectText = new TextGetter(StoneStorage200Label);
        obj.effectTextGerman = new TextGetter(StoneStorage200LabelDe);
        obj.effectTextSpanish = new TextGetter(StoneStorage200LabelEs);
        obj.effectTextFrench = new TextGetter(StoneStorage200LabelFr);
        obj.effectTextJapanese = new TextGetter(StoneStorage200LabelJa);
        obj.effectTextRussian = new TextGetter(StoneStorage200LabelRu);
        obj.effectTextChinese = new TextGetter(StoneStorage200LabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Building");
        obj.id = "graveyard";
        obj.singular = "graveyard";
        obj.singularGerman = "Friedhof";
        obj.singularSpanish = "cementerio";
        obj.singularFrench = "cimetière";
        obj.singularJapanese = "墓地";
        obj.singularRussian = "кладбища";
        obj.singularChinese = "墓地";
        obj.plural = "graveyards";
        obj.pluralGerman = "Friedhöfe";
        obj.pluralSpanish = "cementerios";
        obj.pluralFrench = "cimetières";
        obj.pluralJapanese = "墓地";
        obj.pluralRussian = "кладбищами";
        obj.pluralChinese = "墓地";
        obj.prereqs = new [] {
            new Req("masonry", 1)
        };
        // graveyard costs 50 wood, 200 stone and 50 herbs, the heaviest stone cost at the masonry
        // tier. It is also the only building besides freeLand given a vulnerable check.
        obj.require = new [] {
            new Req("wood", 50),
            new Req("stone", 200),
            new Req("herbs", 50)
        };
        obj.vulnerable = new BoolGetter(IsGraveyardVulnerable);
        obj.effectText = new TextGetter(GraveyardLabel);
        obj.effectTextGerman = new TextGetter(GraveyardLabelDe);
        obj.effectTextSpanish = new TextGetter(GraveyardLabelEs);
        obj.effectTextFrench = new TextGetter(GraveyardLabelFr);
        obj.effectTextJapanese = new TextGetter(GraveyardLabelJa);
        obj.effectTextRussian = new TextGetter(GraveyardLabelRu);
        obj.effectTextChinese = new TextGetter(GraveyardLabelZh);
        // graveyard and temple assign a ButtonClickHandler to onGain directly. Elsewhere a
        // parameterless VoidAction is passed through IntEventAdapter.Adapt. Both forms must be
        // assignable to onGain's type, so a new hook written as a parameterless method needs the
        // adapter.
        obj.onGain = new ButtonClickHandler(TriggerDigGraves);
        civData[obj.id] = obj;
        obj = new CivObj("Building");
        // tannery, smithy and apothecary follow one pattern: masonry, 30 wood, 70 stone and 2 of
        // one raw resource (skins, ore or herbs). Each is then the prereq of one worker unit
        // further down: tanner, blacksmith and healer respectively.
        obj.id = "tannery";
        obj.singular = "tannery";
        obj.singularGerman = "Gerberei";
        obj.singularSpanish = "curtiembre";
        obj.singularFrench = "tannerie";
        obj.singularJapanese = "皮なめし工場";
        obj.singularRussian = "кожевенных";
        obj.singularChinese = "皮革厂";
        obj.plural = "tanneries";
        obj.pluralGerman = "Gerbereien";
        obj.pluralSpanish = "curtiembres";
        obj.pluralFrench = "tanneries";
        obj.pluralJapanese = "皮なめし工場";
        obj.pluralRussian = "кожевенных";
        obj.pluralChinese = "皮革厂";
        obj.prereqs = new [] {
            new Req("masonry", 1)
        };
        obj.require = new [] {
            new Req("wood", 30),
            new Req("stone", 70),
            new Req("skins", 2)
        };
        obj.effectText = new TextGetter(TannerLabel);
        obj.effectTextGerman = new TextGetter(TannerLabelDe);
        obj.effectTextSpanish = new TextGetter(TannerLabelEs);
        obj.effectTextFrench = new TextGetter(TannerLabelFr);
        obj.effectTextJapanese = new TextGetter(TannerLabelJa);
        obj.effectTextRussian = new TextGetter(TannerLabelRu);
        obj.effectTextChinese = new TextGetter(TannerLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Building");
        obj.id = "smithy";
        obj.singular = "smithy";
        obj.singularGerman = "schmiede";
        obj.singularSpanish = "herrería";
        obj.singularFrench = "forge";
        obj.singularJapanese = "スミティーズ";
        obj.singularRussian = "кузница";
        obj.singularChinese = "铁匠铺";
        obj.plural = "smithies";
        obj.pluralGerman = "schmieden";
        obj.pluralSpanish = "herrerías";
        obj.pluralFrench = "forges";
        obj.pluralJapanese = "スミティーズ";
        obj.pluralRussian = "кузницы";
        obj.pluralChinese = "铁匠铺";
        obj.prereqs = new [] {
            new Req("masonry", 1)
        };
        // smithy's pattern cost is 30 wood, 70 stone and 2 ore, so ore must be on hand before the
        // blacksmith unit can be unlocked at all.
        obj.require = new [] {
            new Req("wood", 30),
            new Req("stone", 70),
            new Req("ore", 2)
        };
        obj.effectText = new TextGetter(BlacksmithLabel);
        obj.effectTextGerman = new TextGetter(BlacksmithLabelDe);
        obj.effectTextSpanish = new TextGetter(BlacksmithLabelEs);
        obj.effectTextFrench = new TextGetter(BlacksmithLabelFr);
        obj.effectTextJapanese = new TextGetter(BlacksmithLabelJa);
        obj.effectTextRussian = new TextGetter(BlacksmithLabelRu);
        obj.effectTextChinese = new TextGetter(BlacksmithLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Building");
        obj.id = "apothecary";
        obj.singular = "apothecary";
        obj.singularGerman = "apotheker";
        obj.singularSpanish = "boticario";
        obj.singularFrench = "apothicaire";
        obj.singularJapanese = "薬剤師";
        obj.singularRussian = "аптекара";
        obj.singularChinese = "药剂师";
        obj.plural = "apothecaries";
        obj.pluralGerman = "apotheker";
        obj.pluralSpanish = "boticarios";
        obj.pluralFrench = "apothicaires";
        obj.pluralJapanese = "薬剤師";
        obj.pluralRussian = "аптекари";
        obj.pluralChinese = "药剂师";
        obj.prereqs = new [] {
            new Req("masonry", 1)
        };
        // apothecary closes the trio with 2 herbs; its count also feeds the healer's limit
        // delegate ApothecaryCount.
        obj.require = new [] {
            new Req("wood", 30),
            new Req("stone", 70),
            new Req("herbs", 2)
        };
        obj.effectText = new TextGetter(HealerLabel);
        obj.effectTextGerman = new TextGetter(HealerLabelDe);
        obj.effectTextSpanish = new TextGetter(HealerLabelEs);
        obj.effectTextFrench = new TextGetter(HealerLabelFr);
        obj.effectTextJapanese = new TextGetter(HealerLabelJa);
        obj.effectTextRussian = new TextGetter(HealerLabelRu);
        obj.effectTextChinese = new TextGetter(HealerLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Building");
        obj.id = "temple";
        obj.singular = "temple";
        obj.singularGerman = "Tempel";
        obj.singularSpanish = "templo";
        obj.singularFrench = "temple";
        obj.singularJapanese = "寺院";
        obj.singularRussian = "храма";
        obj.singularChinese = "寺庙";
        obj.plural = "temples";
        obj.pluralGerman = "Tempel";
        obj.pluralSpanish = "templos";
        obj.pluralFrench = "temples";
        obj.pluralJapanese = "寺院";
        obj.pluralRussian = "храмы";
        obj.pluralChinese = "寺庙";
        // temple needs construction and costs 30 wood and 120 stone. It is also the only building
        // named as a prereq of an upgrade (writing), besides gating the cleric unit, so the whole
        // writing branch of research waits on one temple.
        obj.prereqs = new [] {
            new Req("construction", 1)
        };
        obj.require = new [] {
            new Req("wood", 30),
            new Req("stone", 120)
        };
        obj.effectText = new TextGetter(ClericLabel);
        obj.effectTextGerman = new TextGetter(ClericLabelDe);
        obj.effectTextSpanish = new TextGetter(ClericLabelEs);
        obj.effectTextFrench = new TextGetter(ClericLabelFr);
        obj.effectTextJapanese = new TextGetter(ClericLabelJa);
        obj.effectTextRussian = new TextGetter(ClericLabelRu);
        obj.effectTextChinese = new TextGetter(ClericLabelZh);
        // temple's gain hook ApplyAestheticsMood is a ButtonClickHandler assigned directly, the
        // same form used for graveyard.
        obj.onGain = new ButtonClickHandler(ApplyAestheticsMood);
        civData[obj.id] = obj;
        obj = new CivObj("Building");
        obj.id = "barracks";
        obj.singular = "barrack";
        obj.singularGerman = "Baracke";
        obj.singularSpanish = "barraca";
        obj.singularFrench = "baraquement";
        obj.singularJapanese = "兵舎";
        obj.singularRussian = "казарма";
        obj.singularChinese = "兵营";
        obj.plural = "barracks";
        obj.pluralGerman = "Baracken";
        obj.pluralSpanish = "barracones";
        obj.pluralFrench = "baraquements";
        obj.pluralJapanese = "兵舎";
        obj.pluralRussian = "казармы";
        obj.pluralChinese = "兵营";
        // barracks needs both masonry and standard. Standard has no prereqs of its own and costs
        // 100 leather and 200 metal, so those materials have to be gathered before barracks can
        // even be offered.
        obj.prereqs = new [] {
            new Req("masonry", 1),
            new Req("standard", 1)
        };
        obj.require = new [] {
            new Req("wood", 60),
            new Req("stone", 120),
            new Req("metal", 10)
        };
        obj.effectText = new TextGetter(SoldiersLabel);
        obj.effectTextGerman = new TextGetter(SoldiersLabelDe);
        obj.effectTextSpanish = new TextGetter(SoldiersLabelEs);
        obj.effectTextFrench = new TextGetter(SoldiersLabelFr);
        obj.effectTextJapanese = new TextGetter(SoldiersLabelJa);
        obj.effectTextRussian = new TextGetter(SoldiersLabelRu);
        obj.effectTextChinese = new TextGetter(SoldiersLabelZh);
        // The gain hooks carry goal numbers: masonry 9, standard 11, barracks 12, soldier 13. The
        // prereq lists make standard a prereq of barracks, and both a prereq of soldier, so
        // unlocking along those lists reaches 11, 12 and 13 in rising order.
        obj.onGain = IntEventAdapter.Adapt(new VoidAction(AdvanceToGoal12));
        civData[obj.id] = obj;
        obj = new CivObj("Building");
        obj.id = "range";
        obj.singular = "range";
        obj.singularGerman = "Bogenschießen";
        obj.singularSpanish = "tiro con arco";
        obj.singularFrench = "tir à l'arc";
        obj.singularJapanese = "アーチェリー場";
        obj.singularRussian = "тир";
        obj.singularChinese = "射箭范围";
        obj.plural = "ranges";
        obj.pluralGerman = "Bogenschießen";
        obj.pluralSpanish = "tiro con arco";
        obj.pluralFrench = "tir à l'arc";
        obj.pluralJapanese = "アーチェリー場";
        obj.pluralRussian = "тир";
        obj.pluralChinese = "射箭范围";
        // range sits at the end of the longest single research chain: domestication, ploughshares,
        // irrigation, granaries, weaponry, shields, then rangedcombat, each needing the one before
        // along with masonry.
        obj.prereqs = new [] {
            new Req("rangedcombat", 1)
        };
        // range, armory and cave all cost 60 wood, 120 stone and 10 leather; they differ only in
        // their prereqs (rangedcombat, royalty, thedeep) and in the unit each one gates.
        obj.require = new [] {
            new Req("wood", 60),
            new Req("stone", 120),
            new Req("leather", 10)
        };
        obj.effectText = new TextGetter(ArchersLabel);
        obj.effectTextGerman = new TextGetter(ArchersLabelDe);
        obj.effectTextSpanish = new TextGetter(ArchersLabelEs);
        obj.effectTextFrench = new TextGetter(ArchersLabelFr);
        obj.effectTextJapanese = new TextGetter(ArchersLabelJa);
        obj.effectTextRussian = new TextGetter(ArchersLabelRu);
        obj.effectTextChinese = new TextGetter(ArchersLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Building");
        obj.id = "armory";
        obj.singular = "armory";
        obj.singularGerman = "Waffenkammer";
        obj.singularSpanish = "armería";
        obj.singularFrench = "arsenaux";
        obj.singularJapanese = "武器工場";
        obj.singularRussian = "оружейные";
        obj.singularChinese = "兵工厂";
        obj.plural = "armories";
        obj.pluralGerman = "Waffenkammern";
        obj.pluralSpanish = "armerías";
        obj.pluralFrench = "arsenaux";
        obj.pluralJapanese = "武器工場";
        obj.pluralRussian = "оружейные";
        obj.pluralChinese = "兵工厂";
        // armory waits on royalty, which sits at the end of the writing branch: writing (needs
        // temple), administration, codeoflaws, then royalty.
        obj.prereqs = new [] {
            new Req("royalty", 1)
        };
        obj.require = new [] {
            new Req("wood", 60),
            new Req("stone", 120),
            new Req("leather", 10)
        };
        obj.effectText = new TextGetter(KnightsLabel);
        obj.effectTextGerman = new TextGetter(KnightsLabelDe);
        obj.effectTextSpanish = new TextGetter(KnightsLabelEs);
        obj.effectTextFrench = new TextGetter(KnightsLabelFr);
        obj.effectTextJapanese = new TextGetter(KnightsLabelJa);
        obj.effectTextRussian = new TextGetter(KnightsLabelRu);
        obj.effectTextChinese = new TextGetter(KnightsLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Building");
        obj.id = "cave";
        obj.singular = "cave";
        obj.singularGerman = "Höhle";
        obj.singularSpanish = "cueva";
        obj.singularFrench = "grotte";
        obj.singularJapanese = "洞くつ";
        obj.singularRussian = "Пещера";
        obj.singularChinese = "洞穴";
        obj.plural = "caves";
        obj.pluralGerman = "Höhlen";
        obj.pluralSpanish = "cuevas";
        obj.pluralFrench = "grottes";
        obj.pluralJapanese = "洞くつ";
        obj.pluralRussian = "Пещеры";
        obj.pluralChinese = "洞穴";
        // cave needs thedeep, an upgrade with three prereqs that join separate branches:
        // civilservice, guilds and aesthetics. It is therefore the latest building to unlock in
        // this catalogue.
        obj.prereqs = new [] {
            new Req("thedeep", 1)
        };
        obj.require = new [] {
            new Req("wood", 60),
            new Req("stone", 120),
            new Req("leather", 10)
        };
        obj.effectText = new TextGetter(DragonLabel);
        obj.effectTextGerman = new TextGetter(DragonLabelDe);
        obj.effectTextSpanish = new TextGetter(DragonLabelEs);
        obj.effectTextFrench = new TextGetter(DragonLabelFr);
        obj.effectTextJapanese = new TextGetter(DragonLabelJa);
        obj.effectTextRussian = new TextGetter(DragonLabelRu);
        obj.effectTextChinese = new TextGetter(DragonLabelZh);
        civData[obj.id] = obj;
        // The first three upgrades, skinning, harvesting and prospecting, have no prereqs and each
        // costs 10 of one special material: skins, herbs and ore in turn. Each then becomes a
        // prereq further on (butchering, gardening, extraction and civilservice).
        obj = new CivObj("Upgrade");
        obj.id = "skinning";
        obj.name = "Skinning";
        obj.nameGerman = "Häuten";
        obj.nameSpanish = "desollado";
        obj.nameFrench = "dépeçage";
        obj.nameJapanese = "皮剥";
        obj.nameRussian = "сдирание шкур";
        obj.nameChinese = "剥皮";
        obj.subType = "upgrade";
        obj.require = new [] {
            new Req("skins", 10)
        };
        obj.effectText = new TextGetter(FarmerSkinsLabel);
        obj.effectTextGerman = new TextGetter(FarmerSkinsLabelDe);
        obj.effectTextSpanish = new TextGetter(FarmerSkinsLabelEs);
        obj.effectTextFrench = new TextGetter(FarmerSkinsLabelFr);
        obj.effectTextJapanese = new TextGetter(FarmerSkinsLabelJa);
        obj.effectTextRussian = new TextGetter(FarmerSkinsLabelRu);
        obj.effectTextChinese = new TextGetter(FarmerSkinsLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        obj.id = "harvesting";
        obj.name = "Harvesting";
        obj.nameGerman = "Ernten";
        obj.nameSpanish = "cosecha";
        obj.nameFrench = "récoltes";
        obj.nameJapanese = "収穫";
        obj.nameRussian = "сбор урожая";
        obj.nameChinese = "收获";
        obj.subType = "upgrade";
        obj.require = new [] {
            new Req("herbs", 10)
        };
        obj.effectText = new TextGetter(LoggerHerbsLabel);
        obj.effectTextGerman = new TextGetter(LoggerHerbsLabelDe);
        obj.effectTextSpanish = new TextGetter(LoggerHerbsLabelEs);
        obj.effectTextFrench = new TextGetter(LoggerHerbsLabelFr);
        obj.effectTextJapanese = new TextGetter(LoggerHerbsLabelJa);
        obj.effectTextRussian = new TextGetter(LoggerHerbsLabelRu);
        obj.effectTextChinese = new TextGetter(LoggerHerbsLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        obj.id = "prospecting";
        obj.name = "Prospecting";
        obj.nameGerman = "Bergbau";
        obj.nameSpanish = "excavación";
        obj.nameFrench = "prospection";
        obj.nameJapanese = "炭鉱堀り";
        obj.nameRussian = "разведка руды";
        obj.nameChinese = "探矿";
        obj.subType = "upgrade";
        obj.require = new [] {
            new Req("ore", 10)
        };
        obj.effectText = new TextGetter(MinerOreLabel);
        obj.effectTextGerman = new TextGetter(MinerOreLabelDe);
        obj.effectTextSpanish = new TextGetter(MinerOreLabelEs);
        obj.effectTextFrench = new TextGetter(MinerOreLabelFr);
        obj.effectTextJapanese = new TextGetter(MinerOreLabelJa);
        obj.effectTextRussian = new TextGetter(MinerOreLabelRu);
        obj.effectTextChinese = new TextGetter(MinerOreLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        // masonry has no prereqs and is named as a prereq more often than any other id here: hut,
        // cottage, graveyard, tannery, smithy, apothecary and barracks, plus domestication,
        // ploughshares, irrigation, granaries, weaponry, shields, rangedcombat, writing and
        // construction. Renaming it touches all of those lists.
        obj.id = "masonry";
        obj.name = "Masonry";
        obj.nameGerman = "Maurerarbeit";
        obj.nameSpanish = "masonería";
        obj.nameFrench = "maçonnerie";
        obj.nameJapanese = "石材加工工場";
        obj.nameRussian = "каменная кладка";
        obj.nameChinese = "砖瓦工";
        obj.subType = "upgrade";
        // At 100 wood and 100 stone, masonry sits at the bottom of a tenfold ladder: construction
        // costs 1000 of each and architecture 10000 of each.
        obj.require = new [] {
            new Req("wood", 100),
            new Req("stone", 100)
        };
        obj.effectText = new TextGetter(UnlockBuildingsLabel);
        obj.effectTextGerman = new TextGetter(UnlockBuildingsLabelDe);
        obj.effectTextSpanish = new TextGetter(UnlockBuildingsLabelEs);
        obj.effectTextFrench = new TextGetter(UnlockBuildingsLabelFr);
        obj.effectTextJapanese = new TextGetter(UnlockBuildingsLabelJa);
        obj.effectTextRussian = new TextGetter(UnlockBuildingsLabelRu);
        obj.effectTextChinese = new TextGetter(UnlockBuildingsLabelZh);
        // masonry's gain hook is AdvanceToGoal9, a parameterless action wrapped by
        // IntEventAdapter.Adapt to fit onGain.
        obj.onGain = IntEventAdapter.Adapt(new VoidAction(AdvanceToGoal9));
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        obj.id = "domestication";
        obj.name = "Domestication";
        obj.nameGerman = "Zähmen";
        obj.nameSpanish = "domesticación";
        obj.nameFrench = "domestication";
        obj.nameJapanese = "飼い慣らす";
        obj.nameRussian = "приручение животных";
        obj.nameChinese = "驯养";
        obj.subType = "upgrade";
        // domestication opens the farming chain and costs 20 leather. Leather has no producer set
        // in this method, so whatever makes it has to be unlocked before this step.
        obj.prereqs = new [] {
            new Req("masonry", 1)
        };
        obj.require = new [] {
            new Req("leather", 20)
        };
        obj.effectText = new TextGetter(FarmerFoodLabel);
        obj.effectTextGerman = new TextGetter(FarmerFoodLabelDe);
        obj.effectTextSpanish = new TextGetter(FarmerFoodLabelEs);
        obj.effectTextFrench = new TextGetter(FarmerFoodLabelFr);
        obj.effectTextJapanese = new TextGetter(FarmerFoodLabelJa);
        obj.effectTextRussian = new TextGetter(FarmerFoodLabelRu);
        obj.effectTextChinese = new TextGetter(FarmerFoodLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        obj.id = "ploughshares";
        obj.name = "Ploughshares";
        obj.nameGerman = "pflugschar";
        obj.nameSpanish = "arados";
        obj.nameFrench = "socs";
        obj.nameJapanese = "鋤";
        obj.nameRussian = "орала";
        obj.nameChinese = "犁头";
        obj.subType = "upgrade";
        // ploughshares lists masonry and domestication and costs 20 metal; each later link of the
        // farming chain likewise lists masonry plus the link before it.
        obj.prereqs = new [] {
            new Req("masonry", 1),
            new Req("domestication", 1)
        };
        obj.require = new [] {
            new Req("metal", 20)
        };
        obj.effectText = new TextGetter(FarmerFoodLabelSet2);
        obj.effectTextGerman = new TextGetter(FarmerFoodLabelSet2De);
        obj.effectTextSpanish = new TextGetter(FarmerFoodLabelSet2Es);
        obj.effectTextFrench = new TextGetter(FarmerFoodLabelSet2Fr);
        obj.effectTextJapanese = new TextGetter(FarmerFoodLabelSet2Ja);
        obj.effectTextRussian = new TextGetter(FarmerFoodLabelSet2Ru);
        obj.effectTextChinese = new TextGetter(FarmerFoodLabelSet2Zh);
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        obj.id = "irrigation";
        obj.name = "Irrigation";
        obj.nameGerman = "spülung";
        obj.nameSpanish = "riego";
        obj.nameFrench = "irrigation";
        obj.nameJapanese = "灌漑";
        obj.nameRussian = "орошение";
        obj.nameChinese = "灌水";
        obj.subType = "upgrade";
        obj.prereqs = new [] {
            new Req("masonry", 1),
            new Req("ploughshares", 1)
        };
        // irrigation jumps to 500 wood and 200 stone, against 20 metal for ploughshares, a sharp
        // rise one step into the chain.
        obj.require = new [] {
            new Req("wood", 500),
            new Req("stone", 200)
        };
        obj.effectText = new TextGetter(FarmerFoodLabelSet3);
        obj.effectTextGerman = new TextGetter(FarmerFoodLabelSet3De);
        obj.effectTextSpanish = new TextGetter(FarmerFoodLabelSet3Es);
        obj.effectTextFrench = new TextGetter(FarmerFoodLabelSet3Fr);
        obj.effectTextJapanese = new TextGetter(FarmerFoodLabelSet3Ja);
        obj.effectTextRussian = new TextGetter(FarmerFoodLabelSet3Ru);
        obj.effectTextChinese = new TextGetter(FarmerFoodLabelSet3Zh);
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        obj.id = "granaries";
        obj.name = "Granaries";
        obj.nameGerman = "kornspeicher";
        obj.nameSpanish = "graneros";
        obj.nameFrench = "greniers";
        obj.nameJapanese = "穀倉";
        obj.nameRussian = "зернохранилища";
        obj.nameChinese = "粮仓";
        obj.subType = "upgrade";
        obj.prereqs = new [] {
            new Req("masonry", 1),
            new Req("irrigation", 1)
        };
        // granaries costs 1000 wood and 1000 stone, the same as construction. Its gain hook
        // RefreshResourceTotals goes through the same adapter as the goal hooks.
        obj.require = new [] {
            new Req("wood", 1000),
            new Req("stone", 1000)
        };
        obj.effectText = new TextGetter(BarnDoubleFoodLabel);
        obj.effectTextGerman = new TextGetter(BarnDoubleFoodLabelDe);
        obj.effectTextSpanish = new TextGetter(BarnDoubleFoodLabelEs);
        obj.effectTextFrench = new TextGetter(BarnDoubleFoodLabelFr);
        obj.effectTextJapanese = new TextGetter(BarnDoubleFoodLabelJa);
        obj.effectTextRussian = new TextGetter(BarnDoubleFoodLabelRu);
        obj.effectTextChinese = new TextGetter(BarnDoubleFoodLabelZh);
        obj.onGain = IntEventAdapter.Adapt(new VoidAction(RefreshResourceTotals));
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        obj.id = "weaponry";
        obj.name = "Basic Weaponry";
        obj.nameGerman = "waffen";
        obj.nameSpanish = "armamento";
        obj.nameFrench = "armes";
        obj.nameJapanese = "武器";
        obj.nameRussian = "оружие";
        obj.nameChinese = "武器";
        obj.subType = "upgrade";
        obj.prereqs = new [] {
            new Req("masonry", 1),
            new Req("granaries", 1)
        };
        // weaponry hands the chain over from farming to arms, costing 500 wood and 500 metal;
        // shields follows at 500 wood and 500 leather.
        obj.require = new [] {
            new Req("wood", 500),
            new Req("metal", 500)
        };
        obj.effectText = new TextGetter(ImproveSoldiersLabel);
        obj.effectTextGerman = new TextGetter(ImproveSoldiersLabelDe);
        obj.effectTextSpanish = new TextGetter(ImproveSoldiersLabelEs);
        obj.effectTextFrench = new TextGetter(ImproveSoldiersLabelFr);
        obj.effectTextJapanese = new TextGetter(ImproveSoldiersLabelJa);
        obj.effectTextRussian = new TextGetter(ImproveSoldiersLabelRu);
        obj.effectTextChinese = new TextGetter(ImproveSoldiersLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        obj.id = "shields";
        obj.name = "Basic Shields";
        obj.nameGerman = "schutzschilde";
        obj.nameSpanish = "escudos";
        obj.nameFrench = "boucliers";
        obj.nameJapanese = "盾";
        obj.nameRussian = "щит";
        obj.nameChinese = "盾牌";
        obj.subType = "upgrade";
        obj.prereqs = new [] {
            new Req("masonry", 1),
            new Req("weaponry", 1)
        };
        obj.require = new [] {
            new Req("wood", 500),
            new Req("leather", 500)
        };
        obj.effectText = new TextGetter(ImproveSoldiersLabelSet2);
        obj.effectTextGerman = new TextGetter(ImproveSoldiersLabelSet2De);
        obj.effectTextSpanish = new TextGetter(ImproveSoldiersLabelSet2Es);
        obj.effectTextFrench = new TextGetter(ImproveSoldiersLabelSet2Fr);
        obj.effectTextJapanese = new TextGetter(ImproveSoldiersLabelSet2Ja);
        obj.effectTextRussian = new TextGetter(ImproveSoldiersLabelSet2Ru);
        obj.effectTextChinese = new TextGetter(ImproveSoldiersLabelSet2Zh);
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        obj.id = "rangedcombat";
        obj.name = "Ranged Combat";
        obj.nameGerman = "Ballistik";
        obj.nameSpanish = "balística";
        obj.nameFrench = "balistique";
        obj.nameJapanese = "弾道学";
        obj.nameRussian = "баллистика";
        obj.nameChinese = "弹道学";
        obj.subType = "upgrade";
        obj.prereqs = new [] {
            new Req("masonry", 1),
            new Req("shields", 1)
        };
        // rangedcombat is one of only three upgrades with a food cost (the others are tenements
        // and slums). It closes the chain that range needs.
        obj.require = new [] {
            new Req("food", 500),
            new Req("wood", 500)
        };
        obj.effectText = new TextGetter(BuildRangesLabel);
        obj.effectTextGerman = new TextGetter(BuildRangesLabelDe);
        obj.effectTextSpanish = new TextGetter(BuildRangesLabelEs);
        obj.effectTextFrench = new TextGetter(BuildRangesLabelFr);
        obj.effectTextJapanese = new TextGetter(BuildRangesLabelJa);
        obj.effectTextRussian = new TextGetter(BuildRangesLabelRu);
        obj.effectTextChinese = new TextGetter(BuildRangesLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        obj.id = "writing";
        obj.name = "Writing";
        obj.nameGerman = "schreiben";
        obj.nameSpanish = "escritura";
        obj.nameFrench = "écriture";
        obj.nameJapanese = "書き込み";
        obj.nameRussian = "письмо";
        obj.nameChinese = "写作";
        obj.subType = "upgrade";
        // writing needs a temple building as well as masonry. It is the root of the
        // administration, codeoflaws, royalty and aesthetics branch, so no temple means none of
        // that research.
        obj.prereqs = new [] {
            new Req("masonry", 1),
            new Req("temple", 1)
        };
        // writing costs 500 skins alone. Administration and codeoflaws after it each cost 1000
        // stone and 1000 skins.
        obj.require = new [] {
            new Req("skins", 500)
        };
        obj.effectText = new TextGetter(PietyFromClericsLabel);
        obj.effectTextGerman = new TextGetter(PietyFromClericsLabelDe);
        obj.effectTextSpanish = new TextGetter(PietyFromClericsLabelEs);
        obj.effectTextFrench = new TextGetter(PietyFromClericsLabelFr);
        obj.effectTextJapanese = new TextGetter(PietyFromClericsLabelJa);
        obj.effectTextRussian = new TextGetter(PietyFromClericsLabelRu);
        obj.effectTextChinese = new TextGetter(PietyFromClericsLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        obj.id = "construction";
        obj.name = "Construction";
        obj.nameGerman = "Gebäude";
        obj.nameSpanish = "construcción";
        obj.nameFrench = "construction";
        obj.nameJapanese = "土木建築";
        obj.nameRussian = "строительство";
        obj.nameChinese = "建筑";
        obj.subType = "upgrade";
        // construction gates house, temple and architecture, and is listed by butchering,
        // gardening, extraction, tenements and palisade as well.
        obj.prereqs = new [] {
            new Req("masonry", 1)
        };
        obj.require = new [] {
            new Req("wood", 1000),
            new Req("stone", 1000)
        };
        obj.effectText = new TextGetter(UnlockBuildingsLabelSet2);
        obj.effectTextGerman = new TextGetter(UnlockBuildingsLabelSet2De);
        obj.effectTextSpanish = new TextGetter(UnlockBuildingsLabelSet2Es);
        obj.effectTextFrench = new TextGetter(UnlockBuildingsLabelSet2Fr);
        obj.effectTextJapanese = new TextGetter(UnlockBuildingsLabelSet2Ja);
        obj.effectTextRussian = new TextGetter(UnlockBuildingsLabelSet2Ru);
        obj.effectTextChinese = new TextGetter(UnlockBuildingsLabelSet2Zh);
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        obj.id = "butchering";
        obj.name = "Butchering";
        obj.nameGerman = "schlachten";
        obj.nameSpanish = "carnicería";
        obj.nameFrench = "boucherie";
        obj.nameJapanese = "食肉";
        obj.nameRussian = "разделки";
        obj.nameChinese = "屠杀";
        obj.subType = "upgrade";
        // butchering joins two lines: construction and skinning. Skinning needs no prereqs, so the
        // real gate here is construction.
        obj.prereqs = new [] {
            new Req("construction", 1),
            new Req("skinning", 1)
        };
        obj.require = new [] {
            new Req("leather", 40)
        };
        obj.effectText = new TextGetter(MoreSkinsLabel);
        obj.effectTextGerman = new TextGetter(MoreSkinsLabelDe);
        obj.effectTextSpanish = new TextGetter(MoreSkinsLabelEs);
        obj.effectTextFrench = new TextGetter(MoreSkinsLabelFr);
        obj.effectTextJapanese = new TextGetter(MoreSkinsLabelJa);
        obj.effectTextRussian = new TextGetter(MoreSkinsLabelRu);
        obj.effectTextChinese = new TextGetter(MoreSkinsLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        obj.id = "gardening";
        obj.name = "Gardening";
        obj.nameGerman = "gartenarbeit";
        obj.nameSpanish = "jardinería";
        obj.nameFrench = "jardinage";
        obj.nameJapanese = "ガーデニング";
        obj.nameRussian = "Садоводство";
        obj.nameChinese = "园艺";
        obj.subType = "upgrade";
        // gardening needs construction, harvesting and butchering, so it requires both skinning
        // (through butchering) and harvesting to be done.
        obj.prereqs = new [] {
            new Req("construction", 1),
            new Req("harvesting", 1),
            new Req("butchering", 1)
        };
        obj.require = new [] {
            new Req("herbs", 40)
        };
        obj.effectText = new TextGetter(MoreHerbsLabel);
        obj.effectTextGerman = new TextGetter(MoreHerbsLabelDe);
        obj.effectTextSpanish = new TextGetter(MoreHerbsLabelEs);
        obj.effectTextFrench = new TextGetter(MoreHerbsLabelFr);
        obj.effectTextJapanese = new TextGetter(MoreHerbsLabelJa);
        obj.effectTextRussian = new TextGetter(MoreHerbsLabelRu);
        obj.effectTextChinese = new TextGetter(MoreHerbsLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        obj.id = "extraction";
        obj.name = "Extraction";
        obj.nameGerman = "extraktion";
        obj.nameSpanish = "extracción";
        obj.nameFrench = "extraction";
        obj.nameJapanese = "抽出";
        obj.nameRussian = "добыча";
        obj.nameChinese = "萃取";
        obj.subType = "upgrade";
        // extraction continues the chain skinning, butchering, gardening, extraction; tenements
        // and then palisade follow. Prospecting joins in here as a second prereq.
        obj.prereqs = new [] {
            new Req("construction", 1),
            new Req("prospecting", 1),
            new Req("gardening", 1)
        };
        obj.require = new [] {
            new Req("metal", 40)
        };
        obj.effectText = new TextGetter(MoreOreLabel);
        obj.effectTextGerman = new TextGetter(MoreOreLabelDe);
        obj.effectTextSpanish = new TextGetter(MoreOreLabelEs);
        obj.effectTextFrench = new TextGetter(MoreOreLabelFr);
        obj.effectTextJapanese = new TextGetter(MoreOreLabelJa);
        obj.effectTextRussian = new TextGetter(MoreOreLabelRu);
        obj.effectTextChinese = new TextGetter(MoreOreLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        obj.id = "tenements";
        obj.name = "Tenements";
        obj.nameGerman = "wohnhäuser";
        obj.nameSpanish = "conventillos";
        obj.nameFrench = "immeubles";
        obj.nameJapanese = "安アパート";
        obj.nameRussian = "обитель";
        obj.nameChinese = "矿权";
        obj.subType = "upgrade";
        obj.prereqs = new [] {
            new Req("construction", 1),
            new Req("extraction", 1)
        };
        // tenements costs 200 food, 500 wood and 500 stone. Slums later costs 500 food, 1000 wood
        // and 1000 stone, about double.
        obj.require = new [] {
            new Req("food", 200),
            new Req("wood", 500),
            new Req("stone", 500)
        };
        obj.effectText = new TextGetter(HouseWorkersLabel);
        obj.effectTextGerman = new TextGetter(HouseWorkersLabelDe);
        obj.effectTextSpanish = new TextGetter(HouseWorkersLabelEs);
        obj.effectTextFrench = new TextGetter(HouseWorkersLabelFr);
        obj.effectTextJapanese = new TextGetter(HouseWorkersLabelJa);
        obj.effectTextRussian = new TextGetter(HouseWorkersLabelRu);
        obj.effectTextChinese = new TextGetter(HouseWorkersLabelZh);
        // tenements and slums each carry a population refresh hook (RefreshPopulationUI and
        // RefreshPopulationUISecond). These are the only upgrades here whose gain hook names
        // population.
        obj.onGain = IntEventAdapter.Adapt(new VoidAction(RefreshPopulationUI));
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        obj.id = "palisade";
        obj.name = "Palisade";
        obj.nameGerman = "palisade";
        obj.nameSpanish = "empalizada";
        obj.nameFrench = "palissade";
        obj.nameJapanese = "柵";
        obj.nameRussian = "частокол";
        obj.nameChinese = "栅栏";
        obj.subType = "upgrade";
        // palisade is the only upgrade given an efficiency delegate. Like the other delegates it
        // is read on demand, not computed here.
        obj.efficiency = new FloatGetter(EnemyDamageReductionRate);
        obj.prereqs = new [] {
            new Req("construction", 1),
            new Req("tenements", 1)
        };
        // palisade costs 2000 wood and 1000 stone, the largest wood cost among the
        // construction-tier upgrades.
        obj.require = new [] {
            new Req("wood", 2000),
            new Req("stone", 1000)
        };
        obj.effectText = new TextGetter(EnemyDamageLabel);
        obj.effectTextGerman = new TextGetter(EnemyDamageLabelDe);
        obj.effectTextSpanish = new TextGetter(EnemyDamageLabelEs);
        obj.effectTextFrench = new TextGetter(EnemyDamageLabelFr);
        obj.effectTextJapanese = new TextGetter(EnemyDamageLabelJa);
        obj.effectTextRussian = new TextGetter(EnemyDamageLabelRu);
        obj.effectTextChinese = new TextGetter(EnemyDamageLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        obj.id = "architecture";
        obj.name = "Architecture";
        obj.nameGerman = "architektur";
        obj.nameSpanish = "arquitectura";
        obj.nameFrench = "architecture";
        obj.nameJapanese = "アーキテクチャ";
        obj.nameRussian = "архитектура";
        obj.nameChinese = "架构";
        obj.subType = "upgrade";
        obj.prereqs = new [] {
            new Req("construction", 1)
        };
        // architecture costs 10000 wood and 10000 stone and needs only construction. It then gates
        // mansion, flensing, the farming upgrades after it, slums and civilservice.
        obj.require = new [] {
            new Req("wood", 10000),
            new Req("stone", 10000)
        };
        obj.effectText = new TextGetter(UnlockBuildingsLabelSet3);
        obj.effectTextGerman = new TextGetter(UnlockBuildingsLabelSet3De);
        obj.effectTextSpanish = new TextGetter(UnlockBuildingsLabelSet3Es);
        obj.effectTextFrench = new TextGetter(UnlockBuildingsLabelSet3Fr);
        obj.effectTextJapanese = new TextGetter(UnlockBuildingsLabelSet3Ja);
        obj.effectTextRussian = new TextGetter(UnlockBuildingsLabelSet3Ru);
        obj.effectTextChinese = new TextGetter(UnlockBuildingsLabelSet3Zh);
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        obj.id = "flensing";
        obj.name = "Flensing";
        obj.nameGerman = "schneiden";
        obj.nameSpanish = "cuero";
        obj.nameFrench = "écorcher";
        obj.nameJapanese = "スキニング";
        obj.nameRussian = "свежевания";
        obj.nameChinese = "屠宰";
        obj.subType = "upgrade";
        // flensing costs 1000 metal and starts a second architecture chain: flensing, macerating,
        // croprotation, selectivebreeding, fertilisers, slums.
        obj.prereqs = new [] {
            new Req("architecture", 1)
        };
        obj.require = new [] {
            new Req("metal", 1000)
        };
        obj.effectText = new TextGetter(SkinsFrequentLabel);
        obj.effectTextGerman = new TextGetter(SkinsFrequentLabelDe);
        obj.effectTextSpanish = new TextGetter(SkinsFrequentLabelEs);
        obj.effectTextFrench = new TextGetter(SkinsFrequentLabelFr);
        obj.effectTextJapanese = new TextGetter(SkinsFrequentLabelJa);
        obj.effectTextRussian = new TextGetter(SkinsFrequentLabelRu);
        obj.effectTextChinese = new TextGetter(SkinsFrequentLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        obj.id = "macerating";
        obj.name = "Macerating";
        obj.nameGerman = "mazeration";
        obj.nameSpanish = "maceración";
        obj.nameFrench = "macération";
        obj.nameJapanese = "離解";
        obj.nameRussian = "мацерации";
        obj.nameChinese = "浸软";
        obj.subType = "upgrade";
        obj.prereqs = new [] {
            new Req("architecture", 1),
            new Req("flensing", 1)
        };
        // macerating costs 500 leather and 500 stone, the chain's only step that does not spend
        // piety or metal, besides the closing slums.
        obj.require = new [] {
            new Req("leather", 500),
            new Req("stone", 500)
        };
        obj.effectText = new TextGetter(OreFrequentLabel);
        obj.effectTextGerman = new TextGetter(OreFrequentLabelDe);
        obj.effectTextSpanish = new TextGetter(OreFrequentLabelEs);
        obj.effectTextFrench = new TextGetter(OreFrequentLabelFr);
        obj.effectTextJapanese = new TextGetter(OreFrequentLabelJa);
        obj.effectTextRussian = new TextGetter(OreFrequentLabelRu);
        obj.effectTextChinese = new TextGetter(OreFrequentLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        obj.id = "croprotation";
        obj.name = "Crop Rotation";
        obj.nameGerman = "fruchtfolge";
        obj.nameSpanish = "cultivorotación";
        obj.nameFrench = "culturalerotation";
        obj.nameJapanese = "輪作";
        obj.nameRussian = "севооборот";
        obj.nameChinese = "轮作";
        obj.subType = "upgrade";
        obj.prereqs = new [] {
            new Req("architecture", 1),
            new Req("macerating", 1)
        };
        // croprotation, selectivebreeding and fertilisers each cost 5000 of one special material
        // (herbs, skins, ore in turn) plus 1000 piety, so the three together spend 3000 piety.
        obj.require = new [] {
            new Req("herbs", 5000),
            new Req("piety", 1000)
        };
        obj.effectText = new TextGetter(FarmerFoodLabelSet4);
        obj.effectTextGerman = new TextGetter(FarmerFoodLabelSet4De);
        obj.effectTextSpanish = new TextGetter(FarmerFoodLabelSet4Es);
        obj.effectTextFrench = new TextGetter(FarmerFoodLabelSet4Fr);
        obj.effectTextJapanese = new TextGetter(FarmerFoodLabelSet4Ja);
        obj.effectTextRussian = new TextGetter(FarmerFoodLabelSet4Ru);
        obj.effectTextChinese = new TextGetter(FarmerFoodLabelSet4Zh);
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        obj.id = "selectivebreeding";
        obj.name = "Selective Breeding";
        obj.nameGerman = "Selektionszucht";
        obj.nameSpanish = "cría selectiva";
        obj.nameFrench = "élevage sélectif";
        obj.nameJapanese = "品種改良";
        obj.nameRussian = "селекционное разведение";
        obj.nameChinese = "选择性繁殖";
        obj.subType = "upgrade";
        obj.prereqs = new [] {
            new Req("architecture", 1),
            new Req("croprotation", 1)
        };
        obj.require = new [] {
            new Req("skins", 5000),
            new Req("piety", 1000)
        };
        obj.effectText = new TextGetter(FarmerFoodLabelSet5);
        obj.effectTextGerman = new TextGetter(FarmerFoodLabelSet5De);
        obj.effectTextSpanish = new TextGetter(FarmerFoodLabelSet5Es);
        obj.effectTextFrench = new TextGetter(FarmerFoodLabelSet5Fr);
        obj.effectTextJapanese = new TextGetter(FarmerFoodLabelSet5Ja);
        obj.effectTextRussian = new TextGetter(FarmerFoodLabelSet5Ru);
        obj.effectTextChinese = new TextGetter(FarmerFoodLabelSet5Zh);
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        obj.id = "fertilisers";
        obj.name = "Fertilisers";
        obj.nameGerman = "düngemittel";
        obj.nameSpanish = "fertilizantes";
        obj.nameFrench = "engrais";
        obj.nameJapanese = "肥料";
        obj.nameRussian = "удобрения";
        obj.nameChinese = "化肥";
        obj.subType = "upgrade";
        obj.prereqs = new [] {
            new Req("architecture", 1),
            new Req("selectivebreeding", 1)
        };
        obj.require = new [] {
            new Req("ore", 5000),
            new Req("piety", 1000)
        };
        obj.effectText = new TextGetter(FarmerFoodLabelSet6);
        obj.effectTextGerman = new TextGetter(FarmerFoodLabelSet6De);
        obj.effectTextSpanish = new TextGetter(FarmerFoodLabelSet6Es);
        obj.effectTextFrench = new TextGetter(FarmerFoodLabelSet6Fr);
        obj.effectTextJapanese = new TextGetter(FarmerFoodLabelSet6Ja);
        obj.effectTextRussian = new TextGetter(FarmerFoodLabelSet6Ru);
        obj.effectTextChinese = new TextGetter(FarmerFoodLabelSet6Zh);
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        obj.id = "slums";
        obj.name = "Slums";
        obj.nameGerman = "elendsviertel";
        obj.nameSpanish = "barrios bajos";
        obj.nameFrench = "bidonvilles";
        obj.nameJapanese = "スラム";
        obj.nameRussian = "трущобы";
        obj.nameChinese = "贫民窟";
        obj.subType = "upgrade";
        // slums ends the architecture chain. With fertilisers as a prereq, reaching it means
        // finishing every link from flensing onwards.
        obj.prereqs = new [] {
            new Req("architecture", 1),
            new Req("fertilisers", 1)
        };
        obj.require = new [] {
            new Req("food", 500),
            new Req("wood", 1000),
            new Req("stone", 1000)
        };
        obj.effectText = new TextGetter(HouseWorkersLabelSet2);
        obj.effectTextGerman = new TextGetter(HouseWorkersLabelSet2De);
        obj.effectTextSpanish = new TextGetter(HouseWorkersLabelSet2Es);
        obj.effectTextFrench = new TextGetter(HouseWorkersLabelSet2Fr);
        obj.effectTextJapanese = new TextGetter(HouseWorkersLabelSet2Ja);
        obj.effectTextRussian = new TextGetter(HouseWorkersLabelSet2Ru);
        obj.effectTextChinese = new TextGetter(HouseWorkersLabelSet2Zh);
        obj.onGain = IntEventAdapter.Adapt(new VoidAction(RefreshPopulationUISecond));
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        obj.id = "civilservice";
        obj.name = "Civil Service";
        obj.nameGerman = "Staatsdienst";
        obj.nameSpanish = "funcionario";
        obj.nameFrench = "fonction publique";
        obj.nameJapanese = "公務員";
        obj.nameRussian = "гражданская служба";
        obj.nameChinese = "行政部门";
        obj.subType = "upgrade";
        // civilservice needs architecture and harvesting and costs 5000 piety. It starts the
        // piety-heavy chain of feudalism, guilds and the guild-gated upgrades.
        obj.prereqs = new [] {
            new Req("architecture", 1),
            new Req("harvesting", 1)
        };
        obj.require = new [] {
            new Req("piety", 5000)
        };
        obj.effectText = new TextGetter(TapResourcesLabel);
        obj.effectTextGerman = new TextGetter(TapResourcesLabelDe);
        obj.effectTextSpanish = new TextGetter(TapResourcesLabelEs);
        obj.effectTextFrench = new TextGetter(TapResourcesLabelFr);
        obj.effectTextJapanese = new TextGetter(TapResourcesLabelJa);
        obj.effectTextRussian = new TextGetter(TapResourcesLabelRu);
        obj.effectTextChinese = new TextGetter(TapResourcesLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        obj.id = "administration";
        obj.name = "Administration";
        obj.nameGerman = "verwaltung";
        obj.nameSpanish = "administración";
        obj.nameFrench = "administration";
        obj.nameJapanese = "管理";
        obj.nameRussian = "Администрация";
        obj.nameChinese = "管理";
        obj.subType = "upgrade";
        // administration needs only writing, and codeoflaws needs writing plus administration;
        // both cost 1000 stone and 1000 skins.
        obj.prereqs = new [] {
            new Req("writing", 1)
        };
        obj.require = new [] {
            new Req("stone", 1000),
            new Req("skins", 1000)
        };
        obj.effectText = new TextGetter(RaidingLandLabel);
        obj.effectTextGerman = new TextGetter(RaidingLandLabelDe);
        obj.effectTextSpanish = new TextGetter(RaidingLandLabelEs);
        obj.effectTextFrench = new TextGetter(RaidingLandLabelFr);
        obj.effectTextJapanese = new TextGetter(RaidingLandLabelJa);
        obj.effectTextRussian = new TextGetter(RaidingLandLabelRu);
        obj.effectTextChinese = new TextGetter(RaidingLandLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        obj.id = "codeoflaws";
        obj.name = "Code of Laws";
        obj.nameGerman = "Gesetzbuch";
        obj.nameSpanish = "legislación";
        obj.nameFrench = "code civil";
        obj.nameJapanese = "法律";
        obj.nameRussian = "свод законов";
        obj.nameChinese = "法典";
        obj.subType = "upgrade";
        obj.prereqs = new [] {
            new Req("writing", 1),
            new Req("administration", 1)
        };
        obj.require = new [] {
            new Req("stone", 1000),
            new Req("skins", 1000)
        };
        obj.effectText = new TextGetter(LessCrowdUnhappinessLabel);
        obj.effectTextGerman = new TextGetter(LessCrowdUnhappinessLabelDe);
        obj.effectTextSpanish = new TextGetter(LessCrowdUnhappinessLabelEs);
        obj.effectTextFrench = new TextGetter(LessCrowdUnhappinessLabelFr);
        obj.effectTextJapanese = new TextGetter(LessCrowdUnhappinessLabelJa);
        obj.effectTextRussian = new TextGetter(LessCrowdUnhappinessLabelRu);
        obj.effectTextChinese = new TextGetter(LessCrowdUnhappinessLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        obj.id = "royalty";
        obj.name = "Royalty";
        obj.nameGerman = "Königtum";
        obj.nameSpanish = "realeza";
        obj.nameFrench = "royauté";
        obj.nameJapanese = "印税";
        obj.nameRussian = "роялти";
        obj.nameChinese = "王权";
        obj.subType = "upgrade";
        obj.prereqs = new [] {
            new Req("writing", 1),
            new Req("codeoflaws", 1)
        };
        // royalty costs 20000 piety, four times aesthetics (5000), which needs royalty first.
        // Royalty also gates armory, so knights wait on it.
        obj.require = new [] {
            new Req("piety", 20000)
        };
        obj.effectText = new TextGetter(BuildArmoriesLabel);
        obj.effectTextGerman = new TextGetter(BuildArmoriesLabelDe);
        obj.effectTextSpanish = new TextGetter(BuildArmoriesLabelEs);
        obj.effectTextFrench = new TextGetter(BuildArmoriesLabelFr);
        obj.effectTextJapanese = new TextGetter(BuildArmoriesLabelJa);
        obj.effectTextRussian = new TextGetter(BuildArmoriesLabelRu);
        obj.effectTextChinese = new TextGetter(BuildArmoriesLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        obj.id = "aesthetics";
        obj.name = "Aesthetics";
        obj.nameGerman = "ästhetik";
        obj.nameSpanish = "estética";
        obj.nameFrench = "esthétique";
        obj.nameJapanese = "美学";
        obj.nameRussian = "эстетика";
        obj.nameChinese = "美学";
        obj.subType = "upgrade";
        obj.prereqs = new [] {
            new Req("writing", 1),
            new Req("royalty", 1)
        };
        obj.require = new [] {
            new Req("piety", 5000)
        };
        obj.effectText = new TextGetter(TemplesHappinessLabel);
        obj.effectTextGerman = new TextGetter(TemplesHappinessLabelDe);
        obj.effectTextSpanish = new TextGetter(TemplesHappinessLabelEs);
        obj.effectTextFrench = new TextGetter(TemplesHappinessLabelFr);
        obj.effectTextJapanese = new TextGetter(TemplesHappinessLabelJa);
        obj.effectTextRussian = new TextGetter(TemplesHappinessLabelRu);
        obj.effectTextChinese = new TextGetter(TemplesHappinessLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        obj.id = "feudalism";
        obj.name = "Feudalism";
        obj.nameGerman = "feudalismus";
        obj.nameSpanish = "feudalismo";
        obj.nameFrench = "féodalisme";
        obj.nameJapanese = "封建主義";
        obj.nameRussian = "феодализм";
        obj.nameChinese = "封建主义";
        obj.subType = "upgrade";
        obj.prereqs = new [] {
            new Req("civilservice", 1)
        };
        // feudalism and guilds each cost 10000 piety; guilds needs feudalism, which needs
        // civilservice, so 25000 piety has been spent once guilds is done.
        obj.require = new [] {
            new Req("piety", 10000)
        };
        obj.effectText = new TextGetter(MoreTapResourcesLabel);
        obj.effectTextGerman = new TextGetter(MoreTapResourcesLabelDe);
        obj.effectTextSpanish = new TextGetter(MoreTapResourcesLabelEs);
        obj.effectTextFrench = new TextGetter(MoreTapResourcesLabelFr);
        obj.effectTextJapanese = new TextGetter(MoreTapResourcesLabelJa);
        obj.effectTextRussian = new TextGetter(MoreTapResourcesLabelRu);
        obj.effectTextChinese = new TextGetter(MoreTapResourcesLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        obj.id = "guilds";
        obj.name = "Guilds";
        obj.nameGerman = "gilden";
        obj.nameSpanish = "gremios";
        obj.nameFrench = "guildes";
        obj.nameJapanese = "ギルド";
        obj.nameRussian = "гильдии";
        obj.nameChinese = "行会";
        obj.subType = "upgrade";
        obj.prereqs = new [] {
            new Req("civilservice", 1),
            new Req("feudalism", 1)
        };
        obj.require = new [] {
            new Req("piety", 10000)
        };
        obj.effectText = new TextGetter(SpecialTapResourcesLabel);
        obj.effectTextGerman = new TextGetter(SpecialTapResourcesLabelDe);
        obj.effectTextSpanish = new TextGetter(SpecialTapResourcesLabelEs);
        obj.effectTextFrench = new TextGetter(SpecialTapResourcesLabelFr);
        obj.effectTextJapanese = new TextGetter(SpecialTapResourcesLabelJa);
        obj.effectTextRussian = new TextGetter(SpecialTapResourcesLabelRu);
        obj.effectTextChinese = new TextGetter(SpecialTapResourcesLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        obj.id = "thedeep";
        obj.name = "The Deep";
        obj.nameGerman = "Der Tiefe der Dunkelheit";
        obj.nameSpanish = "las profundidades";
        obj.nameFrench = "les profondeurs";
        obj.nameJapanese = "ディープ";
        obj.nameRussian = "бездна";
        obj.nameChinese = "深层";
        obj.subType = "upgrade";
        // thedeep needs three finished branches. Summing piety along them: civilservice 5000,
        // feudalism 10000, guilds 10000, royalty 20000, aesthetics 5000 and thedeep's own 50000,
        // which makes 100000 piety before the first cave. A dragon then costs 200000 more.
        obj.prereqs = new [] {
            new Req("civilservice", 1),
            new Req("guilds", 1),
            new Req("aesthetics", 1)
        };
        obj.require = new [] {
            new Req("piety", 50000)
        };
        obj.effectText = new TextGetter(BuildCavesLabel);
        obj.effectTextGerman = new TextGetter(BuildCavesLabelDe);
        obj.effectTextSpanish = new TextGetter(BuildCavesLabelEs);
        obj.effectTextFrench = new TextGetter(BuildCavesLabelFr);
        obj.effectTextJapanese = new TextGetter(BuildCavesLabelJa);
        obj.effectTextRussian = new TextGetter(BuildCavesLabelRu);
        obj.effectTextChinese = new TextGetter(BuildCavesLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        obj.id = "wealth";
        obj.name = "Wealth";
        obj.nameGerman = "Wohlstand";
        obj.nameSpanish = "Riqueza";
        obj.nameFrench = "Richesse";
        obj.nameJapanese = "富";
        obj.nameRussian = "Богатство";
        obj.nameChinese = "财富";
        obj.subType = "upgrade";
        obj.prereqs = new [] {
            new Req("guilds", 1)
        };
        // wealth needs only guilds, but its costs run into the millions: 2000000 leather, 1500000
        // ore and 4000000 piety. It gates gravediggers and industry.
        obj.require = new [] {
            new Req("leather", 2000000),
            new Req("ore", 1500000),
            new Req("piety", 4000000)
        };
        obj.effectText = new TextGetter(MoreTapResourcesLabelSet2);
        obj.effectTextGerman = new TextGetter(MoreTapResourcesLabelSet2De);
        obj.effectTextSpanish = new TextGetter(MoreTapResourcesLabelSet2Es);
        obj.effectTextFrench = new TextGetter(MoreTapResourcesLabelSet2Fr);
        obj.effectTextJapanese = new TextGetter(MoreTapResourcesLabelSet2Ja);
        obj.effectTextRussian = new TextGetter(MoreTapResourcesLabelSet2Ru);
        obj.effectTextChinese = new TextGetter(MoreTapResourcesLabelSet2Zh);
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        obj.id = "gravediggers";
        obj.name = "Gravediggers";
        obj.nameGerman = "Totengräbern";
        obj.nameSpanish = "Sepultureros";
        obj.nameFrench = "Fossoyeurs";
        obj.nameJapanese = "グレイヴ·ディガー";
        obj.nameRussian = "Могильщики";
        obj.nameChinese = "掘墓人";
        obj.subType = "upgrade";
        obj.prereqs = new [] {
            new Req("guilds", 1),
            new Req("wealth", 1)
        };
        // gravediggers needs guilds and wealth and costs 10000000 herbs, 20000000 wood and
        // 60000000 metal. It gates both philosophy and bricklaying.
        obj.require = new [] {
            new Req("herbs", 10000000),
            new Req("wood", 20000000),
            new Req("metal", 60000000)
        };
        obj.effectText = new TextGetter(GravesPerGraveyardLabel);
        obj.effectTextGerman = new TextGetter(GravesPerGraveyardLabelDe);
        obj.effectTextSpanish = new TextGetter(GravesPerGraveyardLabelEs);
        obj.effectTextFrench = new TextGetter(GravesPerGraveyardLabelFr);
        obj.effectTextJapanese = new TextGetter(GravesPerGraveyardLabelJa);
        obj.effectTextRussian = new TextGetter(GravesPerGraveyardLabelRu);
        obj.effectTextChinese = new TextGetter(GravesPerGraveyardLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        obj.id = "philosophy";
        obj.name = "Philosophy";
        obj.nameGerman = "Philosophie";
        obj.nameSpanish = "Filosofía";
        obj.nameFrench = "Philosophie";
        obj.nameJapanese = "哲学";
        obj.nameRussian = "Философия";
        obj.nameChinese = "哲学";
        obj.subType = "upgrade";
        obj.prereqs = new [] {
            new Req("guilds", 1),
            new Req("gravediggers", 1)
        };
        // philosophy and bricklaying share the same prereqs (guilds and gravediggers) and differ
        // only in cost and text.
        obj.require = new [] {
            new Req("piety", 100000000),
            new Req("herbs", 50000000),
            new Req("skins", 100000000)
        };
        obj.effectText = new TextGetter(DivineHappinessLabel);
        obj.effectTextGerman = new TextGetter(DivineHappinessLabelDe);
        obj.effectTextSpanish = new TextGetter(DivineHappinessLabelEs);
        obj.effectTextFrench = new TextGetter(DivineHappinessLabelFr);
        obj.effectTextJapanese = new TextGetter(DivineHappinessLabelJa);
        obj.effectTextRussian = new TextGetter(DivineHappinessLabelRu);
        obj.effectTextChinese = new TextGetter(DivineHappinessLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        obj.id = "bricklaying";
        obj.name = "Bricklaying";
        obj.nameGerman = "Maurerarbeit";
        obj.nameSpanish = "Albañilería";
        obj.nameFrench = "Appareil";
        obj.nameJapanese = "煉瓦";
        obj.nameRussian = "кладка кирпича";
        obj.nameChinese = "瓦工";
        obj.subType = "upgrade";
        obj.prereqs = new [] {
            new Req("guilds", 1),
            new Req("gravediggers", 1)
        };
        obj.require = new [] {
            new Req("leather", 200000000),
            new Req("ore", 70000000),
            new Req("herbs", 200000000)
        };
        obj.effectText = new TextGetter(BuildTowersFasterLabel);
        obj.effectTextGerman = new TextGetter(BuildTowersFasterLabelDe);
        obj.effectTextSpanish = new TextGetter(BuildTowersFasterLabelEs);
        obj.effectTextFrench = new TextGetter(BuildTowersFasterLabelFr);
        obj.effectTextJapanese = new TextGetter(BuildTowersFasterLabelJa);
        obj.effectTextRussian = new TextGetter(BuildTowersFasterLabelRu);
        obj.effectTextChinese = new TextGetter(BuildTowersFasterLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        obj.id = "industry";
        obj.name = "Industry";
        obj.nameGerman = "Industrie";
        obj.nameSpanish = "Industria";
        obj.nameFrench = "Industrie";
        obj.nameJapanese = "産業";
        obj.nameRussian = "Промышленность";
        obj.nameChinese = "行业";
        obj.subType = "upgrade";
        obj.prereqs = new [] {
            new Req("guilds", 1),
            new Req("wealth", 1)
        };
        // industry's 300000000 piety and 300000000 metal are the largest amounts in this method.
        // They are still int literals well below int.MaxValue (2147483647); a cost above that
        // would no longer be an int literal.
        obj.require = new [] {
            new Req("piety", 300000000),
            new Req("skins", 200000000),
            new Req("metal", 300000000)
        };
        obj.effectText = new TextGetter(MoreTapResourcesLabelSet3);
        obj.effectTextGerman = new TextGetter(MoreTapResourcesLabelSet3De);
        obj.effectTextSpanish = new TextGetter(MoreTapResourcesLabelSet3Es);
        obj.effectTextFrench = new TextGetter(MoreTapResourcesLabelSet3Fr);
        obj.effectTextJapanese = new TextGetter(MoreTapResourcesLabelSet3Ja);
        obj.effectTextRussian = new TextGetter(MoreTapResourcesLabelSet3Ru);
        obj.effectTextChinese = new TextGetter(MoreTapResourcesLabelSet3Zh);
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        // standard has subType "conquest" and no prereqs. It is named as a prereq by barracks and
        // by all four player combat units: soldier, archer, knight and dragon.
        obj.id = "standard";
        obj.name = "Battle Standard";
        obj.nameGerman = "standarte";
        obj.nameSpanish = "Crea un ejército";
        obj.nameFrench = "étendard";
        obj.nameJapanese = "王室旗";
        obj.nameRussian = "стандарт";
        obj.nameChinese = "标准";
        obj.subType = "conquest";
        obj.require = new [] {
            new Req("leather", 100),
            new Req("metal", 200)
        };
        obj.effectText = new TextGetter(BuildArmyLabel);
        obj.effectTextGerman = new TextGetter(BuildArmyLabelDe);
        obj.effectTextSpanish = new TextGetter(BuildArmyLabelEs);
        obj.effectTextFrench = new TextGetter(BuildArmyLabelFr);
        obj.effectTextJapanese = new TextGetter(BuildArmyLabelJa);
        obj.effectTextRussian = new TextGetter(BuildArmyLabelRu);
        obj.effectTextChinese = new TextGetter(BuildArmyLabelZh);
        // standard's hook is AdvanceToGoal11, which sits between masonry's 9 and barracks' 12.
        obj.onGain = IntEventAdapter.Adapt(new VoidAction(AdvanceToGoal11));
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        // trade has subType "trade", no prereqs and costs only 25 stone, making it the cheapest
        // upgrade here. Its gain hook is OpenTradingPost.
        obj.id = "trade";
        obj.name = "Trade";
        obj.nameGerman = "handel";
        obj.nameSpanish = "comercio";
        obj.nameFrench = "commerce";
        obj.nameJapanese = "貿易";
        obj.nameRussian = "торговля";
        obj.nameChinese = "贸";
        obj.subType = "trade";
        obj.require = new [] {
            new Req("stone", 25)
        };
        obj.effectText = new TextGetter(TradingPostLabel);
        obj.effectTextGerman = new TextGetter(TradingPostLabelDe);
        obj.effectTextSpanish = new TextGetter(TradingPostLabelEs);
        obj.effectTextFrench = new TextGetter(TradingPostLabelFr);
        obj.effectTextJapanese = new TextGetter(TradingPostLabelJa);
        obj.effectTextRussian = new TextGetter(TradingPostLabelRu);
        obj.effectTextChinese = new TextGetter(TradingPostLabelZh);
        obj.onGain = IntEventAdapter.Adapt(new VoidAction(OpenTradingPost));
        civData[obj.id] = obj;
        obj = new CivObj("Upgrade");
        // crew uses its own subType "crew" and costs 400 leather, 200 metal and 100 piety; its
        // gain hook is OpenClanHall.
        obj.id = "crew";
        obj.name = "Clans";
        obj.subType = "crew";
        obj.require = new [] {
            new Req("leather", 400),
            new Req("metal", 200),
            new Req("piety", 100)
        };
        obj.effectText = new TextGetter(ClanHallLabel);
        obj.effectTextGerman = new TextGetter(ClanHallLabelDe);
        obj.effectTextSpanish = new TextGetter(ClanHallLabelEs);
        obj.effectTextFrench = new TextGetter(ClanHallLabelFr);
        obj.effectTextJapanese = new TextGetter(ClanHallLabelJa);
        obj.effectTextRussian = new TextGetter(ClanHallLabelRu);
        obj.effectTextChinese = new TextGetter(ClanHallLabelZh);
        obj.onGain = IntEventAdapter.Adapt(new VoidAction(OpenClanHall));
        civData[obj.id] = obj;
        // totalSick is a Unit with subType "special" and salable false, and has no source,
        // prereqs, cost or effect text; cat is the only other "special" unit.
        obj = new CivObj("Unit");
        obj.id = "totalSick";
        obj.singular = "sick worker";
        obj.singularGerman = "Kranke";
        obj.singularSpanish = "enfermo";
        obj.singularFrench = "malade";
        obj.singularJapanese = "病気";
        obj.singularRussian = "больна";
        obj.singularChinese = "生病";
        obj.plural = "sick workers";
        obj.pluralGerman = "Kranke";
        obj.pluralSpanish = "enfermos";
        obj.pluralFrench = "malades";
        obj.pluralJapanese = "病気";
        obj.pluralRussian = "больные";
        obj.pluralChinese = "生病";
        obj.subType = "special";
        obj.salable = false;
        civData[obj.id] = obj;
        obj = new CivObj("Unit");
        // unemployed is the id named as source by farmer, woodcutter, miner, tanner, blacksmith,
        // healer, cleric, labourer, soldier, archer and knight. It sets HasTimer, which only
        // dragon also sets.
        obj.id = "unemployed";
        obj.singular = "worker";
        obj.singularGerman = "Erwerbslose";
        obj.singularSpanish = "desempleado";
        obj.singularFrench = "chômeur";
        obj.singularJapanese = "失業者";
        obj.singularRussian = "безработные";
        obj.singularChinese = "失业者";
        obj.plural = "workers";
        obj.pluralGerman = "Erwerbslose";
        obj.pluralSpanish = "desempleados";
        obj.pluralFrench = "chômeur";
        obj.pluralJapanese = "失業者";
        obj.pluralRussian = "безработные";
        obj.pluralChinese = "失业者";
        obj.salable = false;
        obj.HasTimer = true;
        civData[obj.id] = obj;
        obj = new CivObj("Unit");
        obj.id = "farmer";
        obj.singular = "farmer";
        obj.singularGerman = "Bauer";
        obj.singularSpanish = "granjero";
        obj.singularFrench = "fermier";
        obj.singularJapanese = "農民";
        obj.singularRussian = "крестьяне";
        obj.singularChinese = "农民";
        obj.plural = "farmers";
        obj.pluralGerman = "Bauern";
        obj.pluralSpanish = "granjeros";
        obj.pluralFrench = "fermiers";
        obj.pluralJapanese = "農民";
        obj.pluralRussian = "крестьяне";
        obj.pluralChinese = "农民";
        // source holds the id of another entry, here unemployed, as a plain string. A typo would
        // not be caught at compile time.
        obj.source = "unemployed";
        // farmer has no prereqs, cost or limit here, so unlike the building-bound workers it is
        // not capped by any limit delegate.
        obj.efficiency = new FloatGetter(FarmerEfficiency);
        obj.effectText = new TextGetter(GatherFoodLabel);
        obj.effectTextGerman = new TextGetter(GatherFoodLabelDe);
        obj.effectTextSpanish = new TextGetter(GatherFoodLabelEs);
        obj.effectTextFrench = new TextGetter(GatherFoodLabelFr);
        obj.effectTextJapanese = new TextGetter(GatherFoodLabelJa);
        obj.effectTextRussian = new TextGetter(GatherFoodLabelRu);
        obj.effectTextChinese = new TextGetter(GatherFoodLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Unit");
        obj.id = "woodcutter";
        obj.singular = "logger";
        obj.singularGerman = "Holzfäller";
        obj.singularSpanish = "leñador";
        obj.singularFrench = "bûcheron";
        obj.singularJapanese = "木こり";
        obj.singularRussian = "лесоруба";
        obj.singularChinese = "伐木工人";
        obj.plural = "loggers";
        obj.pluralGerman = "Holzfäller";
        obj.pluralSpanish = "leñadores";
        obj.pluralFrench = "bûcherons";
        obj.pluralJapanese = "木こり";
        obj.pluralRussian = "лесорубы";
        obj.pluralChinese = "伐木工人";
        obj.source = "unemployed";
        obj.efficiency = new FloatGetter(WoodcutterEfficiency);
        obj.effectText = new TextGetter(GatherWoodLabel);
        obj.effectTextGerman = new TextGetter(GatherWoodLabelDe);
        obj.effectTextSpanish = new TextGetter(GatherWoodLabelEs);
        obj.effectTextFrench = new TextGetter(GatherWoodLabelFr);
        obj.effectTextJapanese = new TextGetter(GatherWoodLabelJa);
        obj.effectTextRussian = new TextGetter(GatherWoodLabelRu);
        obj.effectTextChinese = new TextGetter(GatherWoodLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Unit");
        obj.id = "miner";
        obj.singular = "miner";
        obj.singularGerman = "Bergarbeiter";
        obj.singularSpanish = "minero";
        obj.singularFrench = "mineur";
        obj.singularJapanese = "鉱山労働者";
        obj.singularRussian = "шахтера";
        obj.singularChinese = "采矿工人";
        obj.plural = "miners";
        obj.pluralGerman = "Bergarbeiter";
        obj.pluralSpanish = "mineros";
        obj.pluralFrench = "mineurs";
        obj.pluralJapanese = "鉱山労働者";
        obj.pluralRussian = "шахтеры";
        obj.pluralChinese = "采矿工人";
        obj.source = "unemployed";
        obj.efficiency = new FloatGetter(MinerEfficiency);
        obj.effectText = new TextGetter(GatherStoneLabel);
        obj.effectTextGerman = new TextGetter(GatherStoneLabelDe);
        obj.effectTextSpanish = new TextGetter(GatherStoneLabelEs);
        obj.effectTextFrench = new TextGetter(GatherStoneLabelFr);
        obj.effectTextJapanese = new TextGetter(GatherStoneLabelJa);
        obj.effectTextRussian = new TextGetter(GatherStoneLabelRu);
        obj.effectTextChinese = new TextGetter(GatherStoneLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Unit");
        obj.id = "tanner";
        obj.singular = "tanner";
        obj.singularGerman = "Gerber";
        obj.singularSpanish = "curtidor";
        obj.singularFrench = "tanneur";
        obj.singularJapanese = "なめし革工場";
        obj.singularRussian = "кожевника";
        obj.singularChinese = "制革工人";
        obj.plural = "tanners";
        obj.pluralGerman = "Gerber";
        obj.pluralSpanish = "curtidores";
        obj.pluralFrench = "tanneurs";
        obj.pluralJapanese = "なめし革工場";
        obj.pluralRussian = "кожевники";
        obj.pluralChinese = "制革工人";
        obj.source = "unemployed";
        obj.efficiency = new FloatGetter(TannerEfficiency);
        obj.prereqs = new [] {
            new Req("tannery", 1)
        };
        // tanner pairs a prereq on tannery with a limit delegate TanneryCount. Blacksmith, healer
        // and cleric repeat the pattern with smithy, apothecary and temple, each read on demand
        // through ValueSourceAdapter.Adapt.
        obj.limit = ValueSourceAdapter.Adapt(new FloatGetter(TanneryCount));
        obj.effectText = new TextGetter(ConvertSkinsLabel);
        obj.effectTextGerman = new TextGetter(ConvertSkinsLabelDe);
        obj.effectTextSpanish = new TextGetter(ConvertSkinsLabelEs);
        obj.effectTextFrench = new TextGetter(ConvertSkinsLabelFr);
        obj.effectTextJapanese = new TextGetter(ConvertSkinsLabelJa);
        obj.effectTextRussian = new TextGetter(ConvertSkinsLabelRu);
        obj.effectTextChinese = new TextGetter(ConvertSkinsLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Unit");
        obj.id = "blacksmith";
        obj.singular = "blacksmith";
        obj.singularGerman = "Schmied";
        obj.singularSpanish = "herrero";
        obj.singularFrench = "forgeron";
        obj.singularJapanese = "鍛冶屋";
        obj.singularRussian = "кузнеца";
        obj.singularChinese = "铁匠";
        obj.plural = "blacksmiths";
        obj.pluralGerman = "Schmiede";
        obj.pluralSpanish = "herreros";
        obj.pluralFrench = "forgerons";
        obj.pluralJapanese = "鍛冶屋";
        obj.pluralRussian = "кузнецы";
        obj.pluralChinese = "铁匠";
        obj.source = "unemployed";
        obj.efficiency = new FloatGetter(BlacksmithEfficiency);
        obj.prereqs = new [] {
            new Req("smithy", 1)
        };
        // blacksmith's cap, like the tanner's, is a delegate that is re-read each time, so its
        // value can change during play.
        obj.limit = ValueSourceAdapter.Adapt(new FloatGetter(SmithyCount));
        obj.effectText = new TextGetter(ConvertOreLabel);
        obj.effectTextGerman = new TextGetter(ConvertOreLabelDe);
        obj.effectTextSpanish = new TextGetter(ConvertOreLabelEs);
        obj.effectTextFrench = new TextGetter(ConvertOreLabelFr);
        obj.effectTextJapanese = new TextGetter(ConvertOreLabelJa);
        obj.effectTextRussian = new TextGetter(ConvertOreLabelRu);
        obj.effectTextChinese = new TextGetter(ConvertOreLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Unit");
        obj.id = "healer";
        obj.singular = "healer";
        obj.singularGerman = "Heiler";
        obj.singularSpanish = "sanador";
        obj.singularFrench = "guérisseur";
        obj.singularJapanese = "医師";
        obj.singularRussian = "целитела";
        obj.singularChinese = "医疗师";
        obj.plural = "healers";
        obj.pluralGerman = "Heiler";
        obj.pluralSpanish = "sanadores";
        obj.pluralFrench = "guérisseurs";
        obj.pluralJapanese = "医師";
        obj.pluralRussian = "целители";
        obj.pluralChinese = "医疗师";
        obj.source = "unemployed";
        obj.efficiency = new FloatGetter(HealerEfficiency);
        obj.prereqs = new [] {
            new Req("apothecary", 1)
        };
        obj.limit = ValueSourceAdapter.Adapt(new FloatGetter(ApothecaryCount));
        obj.effectText = new TextGetter(CureSickLabel);
        obj.effectTextGerman = new TextGetter(CureSickLabelDe);
        obj.effectTextSpanish = new TextGetter(CureSickLabelEs);
        obj.effectTextFrench = new TextGetter(CureSickLabelFr);
        obj.effectTextJapanese = new TextGetter(CureSickLabelJa);
        obj.effectTextRussian = new TextGetter(CureSickLabelRu);
        obj.effectTextChinese = new TextGetter(CureSickLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Unit");
        obj.id = "cleric";
        obj.singular = "cleric";
        obj.singularGerman = "Kleriker";
        obj.singularSpanish = "clérigo";
        obj.singularFrench = "ecclésiastiques";
        obj.singularJapanese = "聖職者";
        obj.singularRussian = "Священника";
        obj.singularChinese = "牧师";
        obj.plural = "clerics";
        obj.pluralGerman = "Kleriker";
        obj.pluralSpanish = "clérigos";
        obj.pluralFrench = "ecclésiastiques";
        obj.pluralJapanese = "聖職者";
        obj.pluralRussian = "Священники";
        obj.pluralChinese = "牧师";
        obj.source = "unemployed";
        obj.efficiency = new FloatGetter(ClericEfficiency);
        obj.prereqs = new [] {
            new Req("temple", 1)
        };
        // cleric is tied to temple through its prereq and TempleCount, so the writing upgrade and
        // clerics both wait on the same building.
        obj.limit = ValueSourceAdapter.Adapt(new FloatGetter(TempleCount));
        obj.effectText = new TextGetter(PietyBuryLabel);
        obj.effectTextGerman = new TextGetter(PietyBuryLabelDe);
        obj.effectTextSpanish = new TextGetter(PietyBuryLabelEs);
        obj.effectTextFrench = new TextGetter(PietyBuryLabelFr);
        obj.effectTextJapanese = new TextGetter(PietyBuryLabelJa);
        obj.effectTextRussian = new TextGetter(PietyBuryLabelRu);
        obj.effectTextChinese = new TextGetter(PietyBuryLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Unit");
        obj.id = "labourer";
        obj.singular = "labourer";
        obj.singularGerman = "Arbeiter";
        obj.singularSpanish = "trabajador";
        obj.singularFrench = "ouvrier";
        obj.singularJapanese = "労働者";
        obj.singularRussian = "труженика";
        obj.singularChinese = "劳工";
        obj.plural = "labourers";
        obj.pluralGerman = "Arbeiter";
        obj.pluralSpanish = "trabajadores";
        obj.pluralFrench = "ouvriers";
        obj.pluralJapanese = "労働者";
        obj.pluralRussian = "труженики";
        obj.pluralChinese = "劳工";
        obj.source = "unemployed";
        obj.efficiency = new FloatGetter(LabourerEfficiency);
        // labourer is the only unit with place "wonder"; soldier, archer, knight, dragon and the
        // four enemy units use "party".
        obj.place = "wonder";
        obj.effectText = new TextGetter(BuildWonderLabel);
        obj.effectTextGerman = new TextGetter(BuildWonderLabelDe);
        obj.effectTextSpanish = new TextGetter(BuildWonderLabelEs);
        obj.effectTextFrench = new TextGetter(BuildWonderLabelFr);
        obj.effectTextJapanese = new TextGetter(BuildWonderLabelJa);
        obj.effectTextRussian = new TextGetter(BuildWonderLabelRu);
        obj.effectTextChinese = new TextGetter(BuildWonderLabelZh);
        civData[obj.id] = obj;
        obj = new CivObj("Unit");
        obj.id = "cat";
        obj.singular = "cat";
        obj.singularGerman = "Katze";
        obj.singularSpanish = "gato";
        obj.singularFrench = "chat";
        obj.singularJapanese = "ネコ";
        obj.singularRussian = "кошка";
        obj.singularChinese = "猫";
        obj.plural = "cats";
        obj.pluralGerman = "Katzen";
        obj.pluralSpanish = "gatos";
        obj.pluralFrench = "chats";
        obj.pluralJapanese = "ネコ";
        obj.pluralRussian = "кошки";
        obj.pluralChinese = "猫";
        obj.subType = "special";
        // cat is a "special" unit with salable false and species "animal"; wolf is the only other
        // entry given a species.
        obj.prereqs = new [] {
            new Req("cat", 1)
        };
        obj.salable = false;
        obj.species = "animal";
        civData[obj.id] = obj;
        obj = new CivObj("Unit");
        obj.id = "wolf";
        obj.singular = "wolf";
        obj.singularGerman = "Wolf";
        obj.singularSpanish = "lobo";
        obj.singularFrench = "loup";
        obj.singularJapanese = "オオカミ";
        obj.singularRussian = "волка";
        obj.singularChinese = "狼";
        obj.plural = "wolves";
        obj.pluralGerman = "Wölfe";
        obj.pluralSpanish = "lobos";
        obj.pluralFrench = "loups";
        obj.pluralJapanese = "オオカミ";
        obj.pluralRussian = "волки";
        obj.pluralChinese = "狼";
        // alignment "enemy" marks wolf, bandit, barbarian and the four units whose ids start with
        // "e". Player units leave alignment unassigned in this method.
        obj.alignment = "enemy";
        obj.isCombatant = true;
        obj.efficiency = new FloatGetter(WolfEfficiency);
        // onWin takes a VoidAction directly with no adapter, unlike the onGain hooks above. Only
        // wolf, bandit and barbarian set it.
        obj.onWin = new VoidAction(SlaughterWolves);
        // wolves set killFatigue 1 and killExhaustion 0.5 but no lootFatigue. Bandits set only
        // lootFatigue, at 0.125. Barbarians are the only ones setting all three.
        obj.killFatigue = 1f;
        obj.killExhaustion = .5f;
        obj.species = "animal";
        civData[obj.id] = obj;
        obj = new CivObj("Unit");
        obj.id = "bandit";
        obj.singular = "bandit";
        obj.singularGerman = "Räuber";
        obj.singularSpanish = "ladron";
        obj.singularFrench = "bandit";
        obj.singularJapanese = "無法者";
        obj.singularRussian = "бандита";
        obj.singularChinese = "土匪";
        obj.plural = "bandits";
        obj.pluralGerman = "Räuber";
        obj.pluralSpanish = "ladrones";
        obj.pluralFrench = "bandits";
        obj.pluralJapanese = "無法者";
        obj.pluralRussian = "бандиты";
        obj.pluralChinese = "土匪";
        obj.alignment = "enemy";
        obj.isCombatant = true;
        obj.efficiency = new FloatGetter(BanditEfficiency);
        obj.onWin = new VoidAction(LootBandits);
        // bandit's lootFatigue of 0.125 is three times barbarian's 0.041666668, and bandits set no
        // kill values at all.
        obj.lootFatigue = .125f;
        civData[obj.id] = obj;
        obj = new CivObj("Unit");
        obj.id = "barbarian";
        obj.singular = "barbarian";
        obj.singularGerman = "Barbaren";
        obj.singularSpanish = "bárbaro";
        obj.singularFrench = "barbare";
        obj.singularJapanese = "野蛮人";
        obj.singularRussian = "варвара";
        obj.singularChinese = "野蛮人";
        obj.plural = "barbarians";
        obj.pluralGerman = "Barbaren";
        obj.pluralSpanish = "bárbaros";
        obj.pluralFrench = "barbares";
        obj.pluralJapanese = "野蛮人";
        obj.pluralRussian = "варвары";
        obj.pluralChinese = "野蛮人";
        obj.alignment = "enemy";
        obj.isCombatant = true;
        obj.efficiency = new FloatGetter(BarbarianEfficiency);
        obj.onWin = new VoidAction(CauseHavocFromBarbarians);
        // barbarian's killFatigue of 0.33333334 is a third of the wolf's 1, while its
        // killExhaustion of 1 is twice the wolf's 0.5.
        obj.lootFatigue = .041666668f;
        obj.killFatigue = .33333334f;
        obj.killExhaustion = 1f;
        civData[obj.id] = obj;
        obj = new CivObj("Unit");
        obj.id = "soldier";
        obj.singular = "soldier";
        obj.singularGerman = "Soldaten";
        obj.singularSpanish = "soldado";
        obj.singularFrench = "soldat";
        obj.singularJapanese = "兵士";
        obj.singularRussian = "солдата";
        obj.singularChinese = "士兵";
        obj.plural = "soldiers";
        obj.pluralGerman = "Soldaten";
        obj.pluralSpanish = "soldados";
        obj.pluralFrench = "soldats";
        obj.pluralJapanese = "兵士";
        obj.pluralRussian = "солдаты";
        obj.pluralChinese = "士兵";
        // soldier is the first player combat unit. It takes its workers from unemployed and needs
        // both barracks and standard.
        obj.source = "unemployed";
        obj.isCombatant = true;
        obj.efficiency = new FloatGetter(CombatModsWithBase);
        obj.prereqs = new [] {
            new Req("barracks", 1),
            new Req("standard", 1)
        };
        // Each soldier costs 10 leather and 10 metal; archer costs 20 herbs and 20 leather, knight
        // 100 metal and 50 piety, dragon 200000 food and 200000 piety.
        obj.require = new [] {
            new Req("leather", 10),
            new Req("metal", 10)
        };
        obj.place = "party";
        // soldier's limit is the BarracksCapacity delegate, just as archer, knight and dragon are
        // capped by RangeCapacity, ArmoryCapacity and CaveCount, all read on demand.
        obj.limit = ValueSourceAdapter.Adapt(new FloatGetter(BarracksCapacity));
        obj.effectText = new TextGetter(RequireBarracksLabel);
        obj.effectTextGerman = new TextGetter(RequireBarracksLabelDe);
        obj.effectTextSpanish = new TextGetter(RequireBarracksLabelEs);
        obj.effectTextFrench = new TextGetter(RequireBarracksLabelFr);
        obj.effectTextJapanese = new TextGetter(RequireBarracksLabelJa);
        obj.effectTextRussian = new TextGetter(RequireBarracksLabelRu);
        obj.effectTextChinese = new TextGetter(RequireBarracksLabelZh);
        // soldier's hook AdvanceToGoal13 follows barracks' 12; trade, crew and dragon reach 10, 22, 24.
        obj.onGain = IntEventAdapter.Adapt(new VoidAction(AdvanceToGoal13));
        civData[obj.id] = obj;
        obj = new CivObj("Unit");
        obj.id = "archer";
        obj.singular = "archer";
        obj.singularGerman = "Bogenschütze";
        obj.singularSpanish = "arquero";
        obj.singularFrench = "archer";
        obj.singularJapanese = "射手";
        obj.singularRussian = "лучника";
        obj.singularChinese = "弓箭手";
        obj.plural = "archers";
        obj.pluralGerman = "Bogenschützen";
        obj.pluralSpanish = "arqueros";
        obj.pluralFrench = "archers";
        obj.pluralJapanese = "射手";
        obj.pluralRussian = "лучники";
        obj.pluralChinese = "弓箭手";
        obj.source = "unemployed";
        obj.isCombatant = true;
        obj.efficiency = new FloatGetter(CombatModsWithHigherBase);
        // archer's prereqs pair range with standard; range itself needs rangedcombat, the end of
        // the longest research chain.
        obj.prereqs = new [] {
            new Req("range", 1),
            new Req("standard", 1)
        };
        obj.require = new [] {
            new Req("herbs", 20),
            new Req("leather", 20)
        };
        obj.place = "party";
        obj.limit = ValueSourceAdapter.Adapt(new FloatGetter(RangeCapacity));
        obj.effectText = new TextGetter(RequireRangesLabel);
        obj.effectTextGerman = new TextGetter(RequireRangesLabelDe);
        obj.effectTextSpanish = new TextGetter(RequireRangesLabelEs);
        obj.effectTextFrench = new TextGetter(RequireRangesLabelFr);
        obj.effectTextJapanese = new TextGetter(ArcheryRangeNeedJa);
        obj.effectTextRussian = new TextGetter(ArcheryRangeNeedRu);
        obj.effectTextChinese = new TextGetter(ArcheryRangeNeedZh);
        civData[obj.id] = obj;
        obj = new CivObj("Unit");
        obj.id = "knight";
        obj.singular = "knight";
        obj.singularGerman = "Ritter";
        obj.singularSpanish = "caballero";
        obj.singularFrench = "chevalier";
        obj.singularJapanese = "騎士";
        obj.singularRussian = "рыцара";
        obj.singularChinese = "骑士";
        obj.plural = "knights";
        obj.pluralGerman = "Ritter";
        obj.pluralSpanish = "caballeros";
        obj.pluralFrench = "chevaliers";
        obj.pluralJapanese = "騎士";
        obj.pluralRussian = "рыцари";
        obj.pluralChinese = "骑士";
        obj.source = "unemployed";
        obj.isCombatant = true;
        obj.efficiency = new FloatGetter(CombatModsWithKnightBase);
        // knight needs armory and standard; armory needs royalty, so the writing branch must be
        // finished first.
        obj.prereqs = new [] {
            new Req("armory", 1),
            new Req("standard", 1)
        };
        obj.require = new [] {
            new Req("metal", 100),
            new Req("piety", 50)
        };
        obj.place = "party";
        obj.limit = ValueSourceAdapter.Adapt(new FloatGetter(ArmoryCapacity));
        obj.effectText = new TextGetter(ArmoryNeedEn);
        obj.effectTextGerman = new TextGetter(ArmoryNeedDe);
        obj.effectTextSpanish = new TextGetter(ArmoryNeedEs);
        obj.effectTextFrench = new TextGetter(ArmoryNeedFr);
        obj.effectTextJapanese = new TextGetter(ArmoryNeedJa);
        obj.effectTextRussian = new TextGetter(ArmoryNeedRu);
        obj.effectTextChinese = new TextGetter(ArmoryNeedZh);
        civData[obj.id] = obj;
        obj = new CivObj("Unit");
        obj.id = "dragon";
        obj.singular = "dragon";
        obj.singularGerman = "Drachen";
        obj.singularSpanish = "dragón";
        obj.singularFrench = "dragon";
        obj.singularJapanese = "ドラゴン";
        obj.singularRussian = "дракона";
        obj.singularChinese = "龙";
        obj.plural = "dragons";
        obj.pluralGerman = "Drachen";
        obj.pluralSpanish = "dragones";
        obj.pluralFrench = "dragons";
        obj.pluralJapanese = "ドラゴン";
        obj.pluralRussian = "драконы";
        obj.pluralChinese = "龙";
        // dragon is the only player combat unit with no source, so it is not drawn from unemployed
        // the way soldier, archer and knight are.
        obj.isCombatant = true;
        obj.efficiency = new FloatGetter(CombatModsWithDragonBase);
        obj.prereqs = new [] {
            new Req("cave", 1),
            new Req("standard", 1)
        };
        obj.require = new [] {
            new Req("food", 200000),
            new Req("piety", 200000)
        };
        obj.place = "party";
        obj.limit = ValueSourceAdapter.Adapt(new FloatGetter(CaveCount));
        obj.effectText = new TextGetter(CaveNeedEn);
        obj.effectTextGerman = new TextGetter(CaveNeedDe);
        obj.effectTextSpanish = new TextGetter(CaveNeedEs);
        obj.effectTextFrench = new TextGetter(CaveNeedFr);
        obj.effectTextJapanese = new TextGetter(CaveNeedJa);
        obj.effectTextRussian = new TextGetter(CaveNeedRu);
        obj.effectTextChinese = new TextGetter(CaveNeedZh);
        // dragon is the only entry with a DurationScalar, set to 10000, and shares HasTimer only
        // with unemployed.
        obj.DurationScalar = 10000f;
        obj.HasTimer = true;
        // dragon's gain hook ReportDragonScore goes through IntEventAdapter.Adapt like the other
        // parameterless hooks.
        obj.onGain = IntEventAdapter.Adapt(new VoidAction(ReportDragonScore));
        civData[obj.id] = obj;
        obj = new CivObj("Unit");
        // esoldier, earcher, eknight and edragon have enemy alignment, are combatants placed in
        // "party", and set no source, cost, prereqs, limit or hooks. Each gets its own efficiency
        // delegate.
        obj.id = "esoldier";
        obj.singular = "enemy soldier";
        obj.singularGerman = "enemy soldier";
        obj.singularSpanish = "enemy soldier";
        obj.singularFrench = "enemy soldier";
        obj.singularJapanese = "enemy soldier";
        obj.singularRussian = "enemy soldier";
        obj.singularChinese = "enemy soldier";
        obj.plural = "enemy soldiers";
        obj.pluralGerman = "enemy soldiers";
        obj.pluralSpanish = "enemy soldiers";
        obj.pluralFrench = "enemy soldiers";
        obj.pluralJapanese = "enemy soldiers";
        obj.pluralRussian = "enemy soldiers";
        obj.pluralChinese = "enemy soldiers";
        obj.alignment = "enemy";
        obj.isCombatant = true;
        obj.efficiency = new FloatGetter(SoldierEfficiency);
        obj.place = "party";
        civData[obj.id] = obj;
        obj = new CivObj("Unit");
        obj.id = "earcher";
        obj.singular = "enemy archer";
        obj.singularGerman = "enemy archer";
        obj.singularSpanish = "enemy archer";
        obj.singularFrench = "enemy archer";
        obj.singularJapanese = "enemy archer";
        obj.singularRussian = "enemy archer";
        obj.singularChinese = "enemy archer";
        obj.plural = "enemy archers";
        obj.pluralGerman = "enemy archers";
        obj.pluralSpanish = "enemy archers";
        obj.pluralFrench = "enemy archers";
        obj.pluralJapanese = "enemy archers";
        obj.pluralRussian = "enemy archers";
        obj.pluralChinese = "enemy archers";
        obj.alignment = "enemy";
        obj.isCombatant = true;
        obj.efficiency = new FloatGetter(ArcherEfficiency);
        obj.place = "party";
        civData[obj.id] = obj;
        obj = new CivObj("Unit");
        obj.id = "eknight";
        obj.singular = "enemy knight";
        obj.singularGerman = "enemy knight";
        obj.singularSpanish = "enemy knight";
        obj.singularFrench = "enemy knight";
        obj.singularJapanese = "enemy knight";
        obj.singularRussian = "enemy knight";
        obj.singularChinese = "enemy knight";
        obj.plural = "enemy knights";
        obj.pluralGerman = "enemy knights";
        obj.pluralSpanish = "enemy knights";
        obj.pluralFrench = "enemy knights";
        obj.pluralJapanese = "enemy knights";
        obj.pluralRussian = "enemy knights";
        obj.pluralChinese = "enemy knights";
        obj.alignment = "enemy";
        obj.isCombatant = true;
        obj.efficiency = new FloatGetter(KnightEfficiency);
        obj.place = "party";
        civData[obj.id] = obj;
        obj = new CivObj("Unit");
        obj.id = "edragon";
        obj.singular = "enemy dragon";
        obj.singularGerman = "enemy dragon";
        obj.singularSpanish = "enemy dragon";
        obj.singularFrench = "enemy dragon";
        obj.singularJapanese = "enemy dragon";
        obj.singularRussian = "enemy dragon";
        obj.singularChinese = "enemy dragon";
        obj.plural = "enemy dragons";
        obj.pluralGerman = "enemy dragons";
        obj.pluralSpanish = "enemy dragons";
        obj.pluralFrench = "enemy dragons";
        obj.pluralJapanese = "enemy dragons";
        obj.pluralRussian = "enemy dragons";
        obj.pluralChinese = "enemy dragons";
        obj.alignment = "enemy";
        obj.isCombatant = true;
        obj.efficiency = new FloatGetter(DragonEfficiency);
        obj.place = "party";
        civData[obj.id] = obj;
    }
}
