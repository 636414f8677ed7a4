/*
 * Refreshes the resource, gold, trade, crew and building-limit displays from civData and other
 * shared Game fields, then recounts the population. UpdateResourceTotals always ends by calling
 * UpdatePopulation, and ChangeIncrement reads population.cap to decide which increment tabs are
 * visible. Several steps act only when the matching ActivePane is open, and one-time tutorials and
 * popups are gated by saved flags.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class Game:MonoBehaviour
{
  /// <summary>
  /// Food, wood and stone turn red at or above their storage limit, and their building-limit labels
  /// copy that colour.
  /// </summary>
  public virtual void UpdateResourceTotals()
  {
    if(civData["food"].owned>=civData["food"].limit())
    {
      ResourceFoodValue.color=LightRed;
    }
    else
    {
      ResourceFoodValue.color=ResourceValueColor;
    }
    BuildingLimitFood.color=ResourceFoodValue.color;
    ResourceFoodValue.text=ConvertToK1WithTenthsAlwaysPresent(Mathf.Floor(civData["food"].owned),100000);
    if(civData["wood"].owned>=civData["wood"].limit())
    {
      ResourceWoodValue.color=LightRed;
    }
    else
    {
      ResourceWoodValue.color=ResourceValueColor;
    }
    BuildingLimitWood.color=ResourceWoodValue.color;
    ResourceWoodValue.text=ConvertToK1WithTenthsAlwaysPresent(Mathf.Floor(civData["wood"].owned),100000);
    if(civData["stone"].owned>=civData["stone"].limit())
    {
      ResourceStoneValue.color=LightRed;
    }
    else
    {
      ResourceStoneValue.color=ResourceValueColor;
    }
    BuildingLimitStone.color=ResourceStoneValue.color;
    ResourceStoneValue.text=ConvertToK1WithTenthsAlwaysPresent(Mathf.Floor(civData["stone"].owned),100000);
    // The other stocks have no limit check and only update their text. Every stock is floored
    // before formatting.
    ResourceSkinsValue.text=ConvertToK1WithTenthsAlwaysPresent(Mathf.Floor(civData["skins"].owned),100000);
    ResourceLeatherValue.text=ConvertToK1WithTenthsAlwaysPresent(Mathf.Floor(civData["leather"].owned),100000);
    ResourceOreValue.text=ConvertToK1WithTenthsAlwaysPresent(Mathf.Floor(civData["ore"].owned),100000);
    ResourceMetalValue.text=ConvertToK1WithTenthsAlwaysPresent(Mathf.Floor(civData["metal"].owned),100000);
    ResourceHerbsValue.text=ConvertToK1WithTenthsAlwaysPresent(Mathf.Floor(civData["herbs"].owned),100000);
    ResourcePietyValue.text=ConvertToK1WithTenthsAlwaysPresent(Mathf.Floor(civData["piety"].owned),100000);
    ResourceCorpsesValue.text=ConvertToK1WithTenthsAlwaysPresent(Mathf.Floor(civData["corpses"].owned),100000);
    ResourceGravesValue.text=ConvertToK1WithTenthsAlwaysPresent(Mathf.Floor(OpenGraves),100000);
    ResourceTrophiesValue.text=Saver.GetInt("Trophies").ToString();
    ResourceSkullsValue.text=Saver.GetInt("Skulls").ToString();
    // The crew bonus in percentage points, shared by the three net-rate badges.
    var CrewBonus=CrewMembers*CrewBonusPercentage;
    int Net=0;
    UnityEngine.UI.Text NetText;
    string ResourceId;
    // Net 0, 1 and 2 pick food, wood and stone. A resource's bonus badge shows when there are crew
    // members or a wonder for that resource.
    while(Net<3)
    {
      if(Net==0)
      {
        NetText=ResourceFoodNet;
        ResourceId="food";
      }
      else if(Net==1)
      {
        NetText=ResourceWoodNet;
        ResourceId="wood";
      }
      else
      {
        NetText=ResourceStoneNet;
        ResourceId="stone";
      }
      var NetRate=civData[ResourceId].net;
      if(NetText==ResourceFoodNet)
      {
        if(CrewMembers>0||wonder.food>0)
        {
          ResourceCrewBonusFood.gameObject.SetActive(true);
        }
        else
        {
          ResourceCrewBonusFood.gameObject.SetActive(false);
        }
      }
      else if(NetText==ResourceWoodNet)
      {
        if(CrewMembers>0||wonder.wood>0)
        {
          ResourceCrewBonusWood.gameObject.SetActive(true);
        }
        else
        {
          ResourceCrewBonusWood.gameObject.SetActive(false);
        }
      }
      else if(NetText==ResourceStoneNet)
      {
        if(CrewMembers>0||wonder.stone>0)
        {
          ResourceCrewBonusStone.gameObject.SetActive(true);
        }
        else
        {
          ResourceCrewBonusStone.gameObject.SetActive(false);
        }
      }
      // Negative rates turn red and positive rates green. An exact zero keeps the previous colour,
      // because that label is hidden anyway.
      if(NetRate<0)
      {
        NetText.color=LightRed;
      }
      else if(NetRate>0)
      {
        NetText.color=new Color32(89,229,95,255);
      }
      // The rate is rounded to tenths before the zero test, so 0.04/s hides the label and 1.26
      // shows as 1.3.
      NetRate=Mathf.Round(NetRate*10)/10;
      if(NetRate==0)
      {
        NetText.gameObject.SetActive(false);
      }
      else
      {
        NetText.gameObject.SetActive(true);
        NetText.text=(ConvertToK1WithTenthsAlwaysPresent(NetRate,10000))+"/s";
      }
      // Badge text is the crew bonus plus the wonder boost as a whole percentage. With CrewBonus
      // 10 and one food wonder (not all nine) it reads +20%. These three lines produce the same
      // text on every pass.
      ResourceCrewBonusFood.text="+"+(CrewBonus+Mathf.Round(WonderBoost(wonder.food)*100))+"%";
      ResourceCrewBonusWood.text="+"+(CrewBonus+Mathf.Round(WonderBoost(wonder.wood)*100))+"%";
      ResourceCrewBonusStone.text="+"+(CrewBonus+Mathf.Round(WonderBoost(wonder.stone)*100))+"%";
      Net++;
    }
    // Other resources have no crew share, so only the wonder boost shows: +10% per wonder, or +15%
    // once all nine are held.
    if(wonder.skins>0)
    {
      ResourceWonderBonusSkins.gameObject.SetActive(true);
      ResourceWonderBonusSkins.text="+"+(WonderBoost(wonder.skins)*100)+"%";
    }
    else
    {
      ResourceWonderBonusSkins.gameObject.SetActive(false);
    }
    if(wonder.leather>0)
    {
      ResourceWonderBonusLeather.gameObject.SetActive(true);
      ResourceWonderBonusLeather.text="+"+(WonderBoost(wonder.leather)*100)+"%";
    }
    else
    {
      ResourceWonderBonusLeather.gameObject.SetActive(false);
    }
    if(wonder.ore>0)
    {
      ResourceWonderBonusOre.gameObject.SetActive(true);
      ResourceWonderBonusOre.text="+"+(WonderBoost(wonder.ore)*100)+"%";
    }
    else
    {
      ResourceWonderBonusOre.gameObject.SetActive(false);
    }
    if(wonder.metal>0)
    {
      ResourceWonderBonusMetal.gameObject.SetActive(true);
      ResourceWonderBonusMetal.text="+"+(WonderBoost(wonder.metal)*100)+"%";
    }
    else
    {
      ResourceWonderBonusMetal.gameObject.SetActive(false);
    }
    if(wonder.herbs>0)
    {
      ResourceWonderBonusHerbs.gameObject.SetActive(true);
      ResourceWonderBonusHerbs.text="+"+(WonderBoost(wonder.herbs)*100)+"%";
    }
    else
    {
      ResourceWonderBonusHerbs.gameObject.SetActive(false);
    }
    if(wonder.piety>0)
    {
      ResourceWonderBonusPiety.gameObject.SetActive(true);
      ResourceWonderBonusPiety.text="+"+(WonderBoost(wonder.piety)*100)+"%";
    }
    else
    {
      ResourceWonderBonusPiety.gameObject.SetActive(false);
    }
    // The unemployed count is shared by the population, conquest and wonder panels, and it turns
    // red at zero.
    UnemployedPopulationValue.text=Mathf.Floor(civData["unemployed"].owned).ToString();
    UnemployedConquestValue.text=UnemployedPopulationValue.text;
    UnemployedWonderValue.text=UnemployedPopulationValue.text;
    if(civData["unemployed"].owned!=0)
    {
      UnemployedPopulationValue.color=AlmostWhite;
    }
    else
    {
      UnemployedPopulationValue.color=LightRed;
    }
    UnemployedConquestValue.color=UnemployedPopulationValue.color;
    UnemployedWonderValue.color=UnemployedPopulationValue.color;
    // Gold is mirrored to five panes and turns red when exactly zero. The trade buy cost turns red
    // below 1 gold.
    ResourceGoldBuildingsValue.text=Mathf.Floor(civData["gold"].owned).ToString();
    ResourceGoldUpgradesValue.text=ResourceGoldBuildingsValue.text;
    ResourceGoldTradeValue.text=ResourceGoldBuildingsValue.text;
    ResourceGoldPopulationValue.text=ResourceGoldBuildingsValue.text;
    ResourceGoldConquestValue.text=ResourceGoldBuildingsValue.text;
    if(civData["gold"].owned!=0)
    {
      ResourceGoldBuildingsValue.color=ResourceValueColor;
    }
    else
    {
      ResourceGoldBuildingsValue.color=LightRed;
    }
    ResourceGoldUpgradesValue.color=ResourceGoldBuildingsValue.color;
    ResourceGoldTradeValue.color=ResourceGoldBuildingsValue.color;
    ResourceGoldPopulationValue.color=ResourceGoldBuildingsValue.color;
    ResourceGoldConquestValue.color=ResourceGoldBuildingsValue.color;
    if(civData["gold"].owned>=1)
    {
      TradeResourceBuyCost.color=ResourceValueColor;
    }
    else
    {
      TradeResourceBuyCost.color=LightRed;
    }
    // Row values are refreshed on every pane except tap.
    if(ActivePane!="tap")
    {
      UpdateRowValues();
    }
    if(ActivePane=="crew")
    {
      Color TextColor;
      // The create-crew button needs an approved name, an approved tag and enough piety. When it
      // is disabled, its text drops to quarter opacity.
      if(CrewNameApproved&&CrewTagApproved&&civData["piety"].owned>=CrewPietyRequirement)
      {
        CrewCreateButton.interactable=true;
        TextColor=CrewCreateButtonText.color;
        TextColor.a=1;
        CrewCreateButtonText.color=TextColor;
      }
      else
      {
        CrewCreateButton.interactable=false;
        TextColor=CrewCreateButtonText.color;
        TextColor.a=0.25f;
        CrewCreateButtonText.color=TextColor;
      }
      if(civData["piety"].owned>=CrewPietyRequirement)
      {
        CrewCreateRequirement.color=ResourceValueColor;
      }
      else
      {
        CrewCreateRequirement.color=LightRed;
      }
    }
    if(ActivePane=="buildings")
    {
      BuildingLimitFood.text=ConvertToK1(Mathf.Floor(civData["food"].limit()),10000);
      BuildingLimitWood.text=ConvertToK1(Mathf.Floor(civData["wood"].limit()),10000);
      BuildingLimitStone.text=ConvertToK1(Mathf.Floor(civData["stone"].limit()),10000);
      // A limit text longer than four characters switches to font size 32.
      if(BuildingLimitFood.text.Length>4)
      {
        BuildingLimitFood.fontSize=32;
      }
      if(BuildingLimitWood.text.Length>4)
      {
        BuildingLimitWood.fontSize=32;
      }
      if(BuildingLimitStone.text.Length>4)
      {
        BuildingLimitStone.fontSize=32;
      }
      UpdateBuildingResourceTotals();
    }
    // Once architecture is owned, the building notification shows while the saved SeenWonder flag
    // is still false.
    if(civData["architecture"].owned>0)
    {
      if(Saver.GetBoolean("SeenWonder")==false)
      {
        ShowBuildingNotification();
        SeenWonder=true;
      }
    }
    // Trader type 0 can always be bought from. Other types need a requested material and at least
    // the requested amount of it.
    if(TraderType==0)
    {
      TradeTraderPurchaseButton.interactable=true;
      TradeTraderRequestedAmount.color=ResourceNameColor;
    }
    else if(trader.requestedmaterial!=null&&civData[trader.requestedmaterial.id].owned>=trader.requestedamount)
    {
      TradeTraderPurchaseButton.interactable=true;
      TradeTraderRequestedAmount.color=ResourceNameColor;
    }
    else
    {
      TradeTraderPurchaseButton.interactable=false;
      TradeTraderRequestedAmount.color=LightRed;
    }
    ResourceTradesValue.text=Trades.ToString();
    // Tutorial steps: Building fires when a tent is affordable. With exactly one tent, GetWorker
    // fires at 20 food or more, and MoreFood below that.
    if(canPurchase(civData["tent"],1)!=0)
    {
      TutorialTrigger("Building");
    }
    if(civData["tent"].owned==1)
    {
      if(civData["food"].owned>=20)
      {
        Saver.Set("TutorialMoreFood",true);
        TutorialTrigger("GetWorker");
      }
      else
      {
        TutorialTrigger("MoreFood");
      }
    }
    // A one-time rating prompt appears in English once food passes 3000. The saved SeenRatePopup
    // flag is set and saved immediately.
    if(civData["food"].owned>3000 && Saver.GetBoolean("SeenRatePopup")==false && Settings.Language=="English")
    {
      if(Settings.Language=="English")
      {
        Menu.Popup(string.Empty,"Would you like to rate CivCrafter and earn +20 gold? This is the only time I will ask!","  +20",Loc.L("No"),PopupGoldSprite,RatePopup);
      }
      else
      {
        Menu.Popup(string.Empty,Loc.L("RateHead")+" "+Loc.L("RateBody"),"  +20",Loc.L("No"),PopupGoldSprite,RatePopup);
      }
      Saver.Set("SeenRatePopup",true);
      Saver.Save();
    }
    UpdatePopulation();
  }
  /// <summary>
  /// Rebuilds the population figures from buildings and units. The cap counts each tent as 1, hut
  /// 3, cottage 6, house 10 plus 2 per tenements and 2 per slums owned, and mansion 50. Two tents,
  /// one hut and three houses with one tenements give 2 + 3 + 3 × 12 = 41.
  /// </summary>
  public virtual void UpdatePopulation()
  {
    population.cap=(int)(civData["tent"].owned+civData["hut"].owned*3+civData["cottage"].owned*6+civData["house"].owned*(10+civData["tenements"].owned*2+civData["slums"].owned*2)+civData["mansion"].owned*50);
    population.totalSick=0;
    unitData.ForEach(AccumulateSick);
    population.healthy=0;
    unitData.ForEach(CountHealthy);
    // Zombies are taken out of the healthy count. current is healthy plus sick before CountCurrent
    // runs over the units.
    population.healthy=population.healthy-Zombies;
    population.current=population.healthy+population.totalSick;
    unitData.ForEach(CountCurrent);
    // If current goes negative, the zombies absorb the shortfall: 5 zombies and current −2 become
    // 3 zombies and 0. With no zombies, only a warning is printed.
    if(population.current<0)
    {
      if(Zombies>0)
      {
        Zombies=Zombies+(population.current);
        population.current=0;
      }
      else
      {
        print("Warning: Negative current population detected.");
      }
    }
  }
  /// <summary>
  /// Sets the purchase increment, then disables the tabs for the chosen amount so the active choice
  /// cannot be pressed. Any amount other than 1, 10, 100 or 1000 selects the 10000 tabs.
  /// </summary>
  public virtual void ChangeIncrement(int Amount)
  {
    Increment=Amount;
    foreach(var Tab in TopTabs1)
    {
      Tab.interactable=true;
    }
    foreach(var Tab in TopTabs10)
    {
      Tab.interactable=true;
    }
    foreach(var Tab in TopTabs100)
    {
      Tab.interactable=true;
    }
    foreach(var Tab in TopTabs1000)
    {
      Tab.interactable=true;
    }
    foreach(var Tab in TopTabs10000)
    {
      Tab.interactable=true;
    }
    if(Amount==1)
    {
      foreach(var Tab in TopTabs1)
      {
        Tab.interactable=false;
      }
    }
    else if(Amount==10)
    {
      foreach(var Tab in TopTabs10)
      {
        Tab.interactable=false;
      }
    }
    else if(Amount==100)
    {
      foreach(var Tab in TopTabs100)
      {
        Tab.interactable=false;
      }
    }
    else if(Amount==1000)
    {
      foreach(var Tab in TopTabs1000)
      {
        Tab.interactable=false;
      }
    }
    else
    {
      foreach(var Tab in TopTabs10000)
      {
        Tab.interactable=false;
      }
    }
    // Tab visibility follows the population cap: below 100 no tabs show, below 400 up to 10, below
    // 4000 up to 100, below 40000 up to 1000, and above that all tabs.
    if(population.cap<100)
    {
      foreach(var Tab in TopTabs1)
      {
        Tab.gameObject.SetActive(false);
      }
      foreach(var Tab in TopTabs10)
      {
        Tab.gameObject.SetActive(false);
      }
      foreach(var Tab in TopTabs100)
      {
        Tab.gameObject.SetActive(false);
      }
      foreach(var Tab in TopTabs1000)
      {
        Tab.gameObject.SetActive(false);
      }
      foreach(var Tab in TopTabs10000)
      {
        Tab.gameObject.SetActive(false);
      }
    }
    else if(population.cap<400)
    {
      foreach(var Tab in TopTabs1)
      {
        Tab.gameObject.SetActive(true);
      }
      foreach(var Tab in TopTabs10)
      {
        Tab.gameObject.SetActive(true);
      }
      foreach(var Tab in TopTabs100)
      {
        Tab.gameObject.SetActive(false);
      }
      foreach(var Tab in TopTabs1000)
      {
        Tab.gameObject.SetActive(false);
      }
      foreach(var Tab in TopTabs10000)
      {
        Tab.gameObject.SetActive(false);
      }
    }
    else if(population.cap<4000)
    {
      foreach(var Tab in TopTabs1)
      {
        Tab.gameObject.SetActive(true);
      }
      foreach(var Tab in TopTabs10)
      {
        Tab.gameObject.SetActive(true);
      }
      foreach(var Tab in TopTabs100)
      {
        Tab.gameObject.SetActive(true);
      }
      foreach(var Tab in TopTabs1000)
      {
        Tab.gameObject.SetActive(false);
      }
      foreach(var Tab in TopTabs10000)
      {
        Tab.gameObject.SetActive(false);
      }
    }
    else if(population.cap<40000)
    {
      foreach(var Tab in TopTabs1)
      {
        Tab.gameObject.SetActive(true);
      }
      foreach(var Tab in TopTabs10)
      {
        Tab.gameObject.SetActive(true);
      }
      foreach(var Tab in TopTabs100)
      {
        Tab.gameObject.SetActive(true);
      }
      foreach(var Tab in TopTabs1000)
      {
        Tab.gameObject.SetActive(true);
      }
      foreach(var Tab in TopTabs10000)
      {
        Tab.gameObject.SetActive(false);
      }
    }
    else
    {
      foreach(var Tab in TopTabs1)
      {
        Tab.gameObject.SetActive(true);
      }
      foreach(var Tab in TopTabs10)
      {
        Tab.gameObject.SetActive(true);
      }
      foreach(var Tab in TopTabs100)
      {
        Tab.gameObject.SetActive(true);
      }
      foreach(var Tab in TopTabs1000)
      {
        Tab.gameObject.SetActive(true);
      }
      foreach(var Tab in TopTabs10000)
      {
        Tab.gameObject.SetActive(true);
      }
    }
    // Refreshes the rows of the open pane so they use the new increment.
    if(ActivePane=="buildings")
    {
      UpdateBuildingRows();
    }
    else if(ActivePane=="population")
    {
      UpdateUnitRows();
      UpdatePopulationUI();
    }
    else if(ActivePane=="conquest")
    {
      UpdatePartyRows();
    }
  }
}
