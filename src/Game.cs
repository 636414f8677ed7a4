/*
 * Declares the state of the Game MonoBehaviour and seeds its defaults. Public fields are Inspector
 * slots that Unity fills from the scene: UI text and images, panes and buttons, purchase-row
 * prefabs, sprites for resources and backdrop pieces, and audio sources and clips. Private fields
 * hold runtime state such as counters, flags, crew and chat lists, raid figures and lookup arrays.
 * Unity does not serialize any of these private fields, so each starts at its C# default unless an
 * initializer or the constructor sets it. The constructor assigns fixed limits, timer seeds and
 * the table of civilization size bands.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

[System.Serializable]
public partial class Game : MonoBehaviour
{

	// Options
	[NonSerialized] public static Menus Menu;

	// Sprites and Assets
	public Text PrestigeExplanation;	

	/// <summary>
	/// The tower widgets are public Inspector references that Unity assigns from the scene, so each
	/// one stays null if its slot is left empty in the Inspector.
	/// </summary>
	public Image TowerIcon;
	public Text TowerTag;
	public Text TowerPrize;
	public Text TowerHeight;
	public RectTransform TowerBar;
	public RectTransform TowerFill;
	public Text TowerLevelsValue;

	public Text CrewBoardsTowerEnds;
	public Sprite CrewBoardsTowerBox;

	public GameObject CrewBoardsTowerBanner;

	public GameObject TowerTap;
	public Image Tower;
	public Text TowerRequired;
	public Text TowerProgressValue;

	public RectTransform TowerRect;
	public RectTransform TowerMask;
	public Image TowerDark;
	public Button TowerButton;
	public GameObject TowerMenu;



	/// <summary>
	/// TheCanvas and TheCanvasRect are separate slots, so the Inspector must point both at matching
	/// objects; nothing here ties one to the other.
	/// </summary>
	public Canvas TheCanvas;
	public RectTransform TheCanvasRect;
	public Image WoodBackground;

	public RectTransform Backdrop;
	public GameObject BackdropDust;
	public RectTransform BackdropImagePanel;
	public GameObject BackdropTopTabs;
	/// <summary>
	/// These backdrop arrays take their length from the Inspector. Nothing here fixes how many
	/// entries each one holds or requires the three lengths to match.
	/// </summary>
	public RectTransform[] BackdropForegrounds;
	public RectTransform[] BackdropMiddlegrounds;
	public RectTransform[] BackdropSkies;

	public RectTransform BackdropSpritePanel;
	public GameObject BackdropBuildingApothecary;
	public GameObject BackdropBuildingArmory;
	public GameObject BackdropBuildingBarn;
	public GameObject BackdropBuildingBarracks;
	public GameObject BackdropBuildingCave;
	public GameObject BackdropBuildingGraveyard;
	public GameObject BackdropBuildingHouse;
	public GameObject BackdropBuildingHut;
	public GameObject BackdropBuildingMansion;
	public GameObject BackdropBuildingRange;
	public GameObject BackdropBuildingSmithy;
	public GameObject BackdropBuildingStonestock;
	public GameObject BackdropBuildingTannery;
	public GameObject BackdropBuildingTemple;
	public GameObject BackdropBuildingTent;
	public GameObject BackdropBuildingWoodstock;
	public GameObject BackdropResourceFood;
	public GameObject BackdropResourceWood;
	public GameObject BackdropResourceStone;
	public GameObject BackdropUnitUnemployed;
	public Sprite[] BackdropUnitSprites;
	public GameObject BackdropUnitSoldier;
	public GameObject BackdropUnitArcher;
	public GameObject BackdropUnitKnight;
	public GameObject BackdropUnitDragon;
	public GameObject BackdropBuildingStructure;

	public GameObject BuildingsCategoryTabsMenu;
	/// <summary>
	/// Tab button arrays are sized in the Inspector too, so any index used into them must stay
	/// below the length set there.
	/// </summary>
	public Button[] BuildingsCategoryTabs;
	public GameObject BuildingLimits;
	public Text BuildingLimitFood;
	public Text BuildingLimitWood;
	public Text BuildingLimitStone;

	public GameObject BuildingsPane;
	public GameObject BuildingsPanePanel;
	public Button BuildingsPaneButton;
	public GameObject BuildingsNotification;
	public GameObject BuildingsPrestigeMenu;
	public Button BuildingsPrestigeButton;

	public GameObject ConquestPane;
	public GameObject ConquestPanePanel;
	public Button ConquestPaneButton;
	public GameObject ConquestNotification;
	public GameObject ConquestAttackersMenu;
	public GameObject ConquestAttackersWolf;
	public Text ConquestAttackersWolfTitle;
	public Text ConquestAttackersWolfValue;
	public GameObject ConquestAttackersBandit;
	public Text ConquestAttackersBanditTitle;
	public Text ConquestAttackersBanditValue;
	public GameObject ConquestAttackersBarbarian;
	public Text ConquestAttackersBarbarianTitle;
	public Text ConquestAttackersBarbarianValue;
	public Text ConquestPlunderText;
	public Button ConquestPlunderButton;
	public GameObject ConquestRaidRally;
	public Button ConquestRaidRallyButton;
	public Image ConquestRaidRallyImage;
	public Text ConquestRaidRallyText;
	public GameObject ConquestRaidMenu;
	public VerticalLayoutGroup ConquestRaidAdjustAlign;
	public Text ConquestRaidCivName;
	public Text ConquestRaidRulerName;
	public Image ConquestRaidCrewIcon;
	public Text ConquestRaidCrewTag;
	public Text ConquestRaidTroopsSoldiers;
	public Text ConquestRaidTroopsArchers;
	public Text ConquestRaidTroopsKnights;
	public Text ConquestRaidTroopsDragons;
	public GameObject ConquestRaidTroopsImageSoldiers;
	public GameObject ConquestRaidTroopsImageArchers;
	public GameObject ConquestRaidTroopsImageKnights;
	public GameObject ConquestRaidTroopsImageDragons;
	public Sprite[] ConquestRaidImages;

	public GameObject CrewPane;
	public GameObject CrewPanePanel;
	public Button CrewPaneButton;
	public GameObject CrewNotification;
	public GameObject CrewBoardsMenu;
	public GameObject CrewBoardsConquestBanner;
	public GameObject CrewBoardsCareerBanner;
	public Text CrewBoardsConquestEnds;
	public Sprite CrewBoardsSkullsBox;
	public Sprite CrewBoardsTrophiesBox;
	public GameObject CrewOutMenu;
	public Button[] CrewOutCategoryTabs;
	public GameObject CrewInMenu;
	public Button[] CrewInCategoryTabs;
	public GameObject CrewChatMenu;
	public InputField CrewChatInput;
	public GameObject CrewChatMessageObject;
	public GameObject CrewKickMenu;
	public GameObject CrewMottoMenu;
	public InputField CrewMottoSubmitBox;
	public GameObject CrewLoadingWheel;
	public Button CrewSearchButton;
	public Button CrewSearchCancelButton;
	public InputField CrewSearchInput;

	public InputField CreateCrewName;
	public Text CreateCrewNameError;
	public Sprite[] CrewIcons;
	public Image CrewCreateIconBadge;
	public InputField CreateCrewTag;
	public Text CreateCrewTagTitle;
	public Text CreateCrewTagError;
	public InputField CreateCrewMotto;
	public Text CreateCrewMottoTitle;
	public Toggle CreateCrewPrivacy;
	public Text CreateCrewPrivacyTitle;
	public Button CreateCrewIcon;
	public Text CreateCrewIconTitle;
	public Text CrewCreateIconTag;
	public Image CreateCrewIconImage;
	
	public GameObject CrewChooseIconMenu;

	public GameObject CrewCreateMenu;

	public GameObject CrewJoinMenu;
	public GameObject CrewJoinRow;
	public RectTransform CrewJoinPurchaseCenter;
	public RectTransform CrewJoinPurchaseCenterMessageMask;

	public Button CrewCreateButton;
	public Text CrewCreateButtonText;
	public Text CrewCreateRequirement;

	public GameObject MyCrewMenu;
	public GameObject MyCrewMembersRow;
	public Button MyCrewKickButton;
	public Button MyCrewMottoButton;
	public Button MyCrewLeaveButton;
	public Text MyCrewTag;
	public Text MyCrewName;
	public Text MyCrewDescription;
	public Text MyCrewMembersValue;
	public Text MyCrewInviteCodeValue;
	public Image MyCrewIcon;
	public Text MyCrewTrophies;
	public Text MyCrewSkulls;
	public Text MyCrewProductionValue;
	public Text MyCrewProductionFormula;

	public RectTransform MyCrewMessageParent;
	public Text MyCrewMessage;
	public Text MyCrewMessage2;
	public RectTransform MyCrewMessageRect;
	public RectTransform MyCrewMessageRect2;

	public GameObject PlunderMenu;
	public Text PlunderTrophies;
	public Text PlunderLand;
	public Text PlunderSkulls;
	public Text PlunderFood;
	public Text PlunderWood;
	public Text PlunderStone;
	public Text PlunderHerbs;
	public Text PlunderSkins;
	public Text PlunderLeather;
	public Text PlunderOre;
	public Text PlunderMetal;

	public GameObject PlusesMenu;

	public GameObject PopulationPane;
	public Button PopulationPaneButton;
	public GameObject PopulationPanePanel;
	public GameObject PopulationNotification;
	public GameObject PopulationCategoryTabsMenu;
	public Button[] PopulationCategoryTabs;
	public GameObject PopulationPurchaseRow;
	public Text PopulationPurchaseRowTopValue;
	public GameObject PopulationUnemployedMenu;
	public GameObject PopupMenu;
	public Button PopupButton1;
	public Text PopupText;
	public Button PopupExit;
	public Sprite PopupGoldSprite;

	public InputField PopupNameEntry;
	public Text PopupNameEntryText;
	public Text PopupNameEntryPlaceholder;

	public GameObject ProfilePane;
	public Button ProfilePaneButton;
	public GameObject ProfileNotification;
	public Text ProfileFriendCode;
	public ScrollRect ProfileScrollRect;
	public GameObject ProfileGoal;
	public Text ProfileGoalText;
	public Text ProfileHistoryText;
	public Text ProfileLogText;
	public GameObject ProfileRateReward;

	public GameObject PurchaseRowBuildingPrefab;
	public GameObject PurchaseRowIAPPrefab;
	public GameObject PurchaseRowUnitPrefab;
	public GameObject PurchaseRowConquestPrefab;

	public Sprite PurchaseIconConquest;
	public Sprite PurchaseIconTrade;
	public Sprite PurchaseIconUpgrade;
	public Sprite PurchaseIconCrew;

	public Sprite ButtonRoundRight;
	public Sprite ButtonGold;
	public Sprite ButtonVideo;
	public Sprite DurationGoldIcon;
	public Sprite DurationVideoIcon;

	public GameObject RaidButtonMenu;
	public Button[] RaidButtons;
	public Text[] RaidButtonTexts;

	public Text ResourceFoodValue;
	public Text ResourceWoodValue;
	public Text ResourceStoneValue;
	public Text ResourceSkinsValue;
	public Text ResourceLeatherValue;
	public Text ResourceOreValue;
	public Text ResourceMetalValue;
	public Text ResourceHerbsValue;
	public Text ResourcePietyValue;
	public Sprite ResourceFoodImage;
	public Sprite ResourceWoodImage;
	public Sprite ResourceStoneImage;
	public Sprite ResourceSkinsImage;
	public Sprite ResourceLeatherImage;
	public Sprite ResourceOreImage;
	public Sprite ResourceMetalImage;
	public Sprite ResourceHerbsImage;
	public Sprite ResourcePietyImage;
	public Sprite ResourceCats;
	public Sprite ResourceCatsDiamond;
	public Sprite ResourceGoldImage;
	public Text ResourceFoodNet;
	public Text ResourceWoodNet;
	public Text ResourceStoneNet;
	public Text ResourceCrewBonusFood;
	public Text ResourceCrewBonusWood;
	public Text ResourceCrewBonusStone;
	public Text ResourceWonderBonusSkins;
	public Text ResourceWonderBonusLeather;
	public Text ResourceWonderBonusOre;
	public Text ResourceWonderBonusMetal;
	public Text ResourceWonderBonusHerbs;
	public Text ResourceWonderBonusPiety;
	public Text ResourceGoldPopulationValue;
	public Text ResourceGoldBuildingsValue;
	public Text ResourceGoldUpgradesValue;
	public Text ResourceGoldTradeValue;
	public Text ResourceGoldConquestValue;
	public Image ResourceHappinessImage;
	public Text ResourceHappinessValue;
	public GameObject ResourceHappinessTitle;
	public Text ResourceCorpsesValue;
	public Text ResourceCatsValue;
	public Text ResourceSickValue;
	public Text ResourceGravesValue;
	public Text ResourceFreeLandValue;
	public Text ResourceWonderValue;
	public Text ResourceTrophiesValue;
	public Text ResourceSkullsValue;
	public Text ResourceUpgradesValue;
	public Text ResourceTradesValue;

	public Image ResourceCatImage;

	public GameObject TapPane;
	public GameObject TapNotification;
	public Button TapPaneButton;
	public Text TapBannerTitle;
	public Text TapBannerRuler;
	public Text TapBannerRank;
	public RectTransform TapBannerRankFill;

	public GameObject TickerMenu;

	/// <summary>
	/// TopTabs1 through TopTabs10000 are five separate button arrays, and each one gets its own
	/// length in the Inspector.
	/// </summary>
	public Button[] TopTabs1;
	public Button[] TopTabs10;
	public Button[] TopTabs100;
	public Button[] TopTabs1000;
	public Button[] TopTabs10000;
	
	public GameObject TradePane;
	public GameObject TradePanePanel;
	public Button TradePaneButton;
	public GameObject TradeNotification;

	public GameObject TradeBulkResources;
	public Text TradeResourceBuyValue;
	public Text TradeResourceBuyCost;

	public GameObject TradeAdsRemoved;

	public GameObject TradeTraderPurchaseRow;
	public GameObject TradeHalfTimersPurchaseRow;
	public Text TradeTraderTop;
	public Button TradeTraderPurchaseButton;
	public Text TradeTraderOfferedAmount;
	public Image TradeTraderOfferedImage;
	public Text TradeTraderRequestedAmount;
	public Image TradeTraderRequestedImage;
	public Sprite[] TradeTraderImages;
	public Sprite[] TradeIAPImages;
	public Image TradeTraderImage;
	public Text TradeTraderTimer;

	public Text UnemployedPopulationValue;
	public Text UnemployedConquestValue;
	public Text UnemployedWonderValue;

	public GameObject UpgradesPane;
	public GameObject UpgradesPanePanel;
	public Button UpgradesPaneButton;
	public GameObject UpgradesNotification;

	public Image WonderChosenFood;
	public Image WonderChosenWood;
	public Image WonderChosenStone;
	public Image WonderChosenSkins;
	public Image WonderChosenHerbs;
	public Image WonderChosenOre;
	public Image WonderChosenLeather;
	public Image WonderChosenMetal;
	public Image WonderChosenPiety;

	public GameObject WonderCompletedFood;
	public GameObject WonderCompletedWood;
	public GameObject WonderCompletedStone;
	public GameObject WonderCompletedSkins;
	public GameObject WonderCompletedHerbs;
	public GameObject WonderCompletedOre;
	public GameObject WonderCompletedLeather;
	public GameObject WonderCompletedMetal;
	public GameObject WonderCompletedPiety;

	public GameObject WonderStartMenu;
	public GameObject WonderMenu;
	public Text WonderProgressLimit;
	public GameObject WonderProgressText;
	public GameObject WonderProgressBar;
	public RectTransform WonderBarFill;
	public GameObject WonderCompletedMenu;
	public Text WonderChosenValue;

	// Audio
	public AudioClip[] Songs;
	public AudioSource PopupSource;
	public AudioSource PopSource;
	public AudioSource MenuMusic;
	public AudioSource AudioBattle;
	public AudioSource AudioBattleEnded;
	public AudioSource AudioFanfare;
	public AudioSource AudioStampede;
	public AudioSource[] CreateSources;
	public AudioClip[] CreateClips;
	public AudioClip[] BuildingClips;
	public AudioSource PlunderSource;
	public AudioSource NotificationSource;
	public AudioClip[] TrumpetClips;
	public AudioSource[] TrumpetSources;

	// Hidden
	private int CrewMembersLimit;
	/// <summary>
	/// Although Rows is public, Unity does not serialize a Dictionary. It therefore does not appear
	/// in the Inspector and stays null until code assigns it.
	/// </summary>
	public Dictionary<string, RowData> Rows;

	private int CrewIconsNumber;
	/// <summary>
	/// IAPRows and IAPAmounts are private and not serialized, so both stay null until code assigns
	/// them; the constructor does not.
	/// </summary>
	private List<RowData> IAPRows;
	private int[] IAPAmounts;

	/// <summary>
	/// Both fields start empty: the object reference as null and the amount as 0.
	/// </summary>
	private CivObj ObjectToSkipAfterConfirmation;
	private int AmountAfterConfirmation;

	private string CivName;
	private int CrewBonusPercentage;
	private int CrewPietyRequirement;

	// Game Logic
	[NonSerialized] public static int ReVerifySubtraction;
	/// <summary>
	/// Counters like these start at 0 because the constructor leaves them unset.
	/// </summary>
	private int TradeCounter;
	private int Trades;

	private int Zombies;
	private int EnemiesSlain;
	private int AttackCounter;
	private int OpenGraves;

	/// <summary>
	/// Happiness is a float and starts at 0f.
	/// </summary>
	private float Happiness;
	private int CrewMembers;

	private Crew YourCrew;
	private List<Crew> ParsedUnfilledCrew;
	/// <summary>
	/// The constructor seeds this with 60 rather than leaving it at 0.
	/// </summary>
	private int TimeSinceLastCrewButton;
	private bool ViewingSearchResults;
	private List<Crew> SearchedCrews;
	private List<Crew> ListedCrews;
	private List<Crew> UnfilledCrews;

	private bool NeedToSubtractCost;

	// Crew Chat
	private int LastCrewChatUpdate;
	/// <summary>
	/// The chat lists start null, so code must create them before adding any message or player.
	/// </summary>
	private List<Text> CrewChatMessageObjects;
	private List<string> CrewChatPlayers;
	private List<string> CrewChatMessages;
	private int CrewChatLastMessageID;
	/// <summary>
	/// This field is a long, so it can store values beyond the int limit of 2147483647.
	/// </summary>
	private long CrewChatLastMessageTime;
	/// <summary>
	/// The field initializer sets 50 before the constructor body runs. Because the field is
	/// private, Unity does not replace the value with serialized data.
	/// </summary>
	private int CrewMaxMessagesShown = 50;
	private bool IsMenuOpen;
	private string MenuOpening;
	public Text CrewChatMessage;
	public ScrollRect CrewChatScroll;

	// Crew Stats
	private int LastConquestBoardUpdate;
	private int LastCareerBoardUpdate;
	private int LastTowerBoardUpdate;
	private List<Crew> TopCrews;
	private int BoardToShow;
	private int LastConquestRank;
	private int LastCareerRank;
	private int LastTowerRank;
	private List<Crew> LastConquestMessage;
	private List<Crew> LastCareerMessage;
	private List<Crew> LastTowerMessage;
	private int ConquestSecondsRemaining;

	// Create
	private bool CrewNameApproved;
	private bool CrewTagApproved;
	private int CreateCrewIconIndex;

	// Kick
	private Button[] CrewKickButtons;
	private Text[] CrewKickButtonTexts;

	private GameObject[] CrewBoardsRows;
	private Text[] CrewBoardsNumbers;
	private Text[] CrewBoardsNames;
	private Text[] CrewBoardsValues;
	private Image[] CrewBoardsValueBoxes;
	private Image[] CrewBoardsIcons;
	private Text[] CrewBoardsTags;

	private GameObject[] JoinCrewRows;
	private Text[] JoinCrewTops;
	private Text[] JoinCrewTops2;
	private Text[] JoinCrewNames;
	private Image[] JoinCrewIcons;
	private Text[] JoinCrewMembers;
	private Text[] JoinCrewTrophies;
	private Text[] JoinCrewSkulls;
	private Text[] JoinCrewTags;
	private Text[] JoinCrewTower;

	private Image[] MyCrewMemberRows;
	private Text[] MyCrewMembersNames;
	private Text[] MyCrewMembersSkulls;
	private Text[] MyCrewMembersTrophies;

	// Civ Sizes
	private civSize[] civSizes;

	// Classes
	private PopulationClass population;

	/// <summary>
	/// The population, wonder, trader and raiding objects start null, and the constructor does not
	/// create them.
	/// </summary>
	private WonderClass wonder;
	private TraderClass trader;
	private RaidingClass raiding;

	private CivObj RewardedVideoObject;

	/// <summary>
	/// The constructor sets both minimums, to 300 and 3600; the long one is twelve times the short
	/// one.
	/// </summary>
	private int NotificationShortMinimum;
	private int NotificationLongMinimum;

	// Backdrop
	private RectTransform[] BackdropUnitSoldiers;
	/// <summary>
	/// The backdrop unit and dust arrays are private and start null until code allocates them.
	/// </summary>
	private RectTransform[] BackdropUnitArchers;
	private RectTransform[] BackdropUnitKnights;
	private RectTransform[] BackdropUnitDragons;
	private RectTransform[] BackdropDustRects;
	private Image[] BackdropDustImages;

	private List<RectTransform> ConquestSpritesAll;
	/// <summary>
	/// This map is keyed by string. Unity does not serialize a Dictionary, so it also starts null.
	/// </summary>
	private Dictionary<string, RectTransform[]> BuildingAndResourceSpriteDictionary;
	private List<RectTransform> BuildingAndResourceSpritesAll;

	// Plusses
	private Text[] Pluses;
	private RectTransform[] PlusRects;
	/// <summary>
	/// PlusesIndex starts at 0, the first slot of Pluses and PlusRects once those arrays exist.
	/// </summary>
	private int PlusesIndex;

	// Raid
	private int AsyncRaidDataGrabCounter;
	/// <summary>
	/// The raid counters start at 0 and the raid strings start null; none of them is seeded in the
	/// constructor.
	/// </summary>
	private int AsyncSessionRaidCounter;
	private int AsyncSessionRaidTrigger;
	private string AsyncRaidPlayerName;
	private string AsyncRaidCivName;
	private string AsyncRaidTag;
	private int AsyncRaidIcon;
	private bool AsyncRaid;
	private int RaidTargetMax;

	private bool ArchersOnly;
	private bool KnightsOnly;
	private bool TroopsEntering;
	private int SkullsFromRaid;
	private int TrophiesFromRaid;
	private int YourSoldierSprites;
	private int TheirSoldierSprites;
	private int YourArcherSprites;
	private int TheirArcherSprites;
	private int YourKnightSprites;
	private int TheirKnightSprites;
	private int YourDragonSprites;
	private int TheirDragonSprites;

	// Mysc
	private int Increment;
	private int BackdropDustIndex;
	private civSize LastCivSize;
	private bool SpecialistsEnabled;
	/// <summary>
	/// The constructor seeds this with 0.1f; as a float it holds only an approximation of 0.1.
	/// </summary>
	private float ChanceOfSpecialResource;
	private string SpecialResourceName;
	private int CreateSourceIndex;
	/// <summary>
	/// Both source indexes start at 0, the first element of CreateSources and TrumpetSources.
	/// </summary>
	private int TrumpetSourceIndex;
	/// <summary>
	/// The constructor seeds this with 20.
	/// </summary>
	private int RaidButtonsActiveTime;
	private GameObject LabourerRow;

	private bool HoldTraderForIAP;
	private bool ForceTraderAppearance;
	private int TraderType;
	private int TradeResourceAmountToBuy;
	private int ConsecutiveStarvations;
	private bool ForceMobAttack;
	private bool SeenClanPopupThisSession;

	/// <summary>
	/// ActivePane is a string that starts null, not empty.
	/// </summary>
	private string ActivePane;
	private bool TradeAddedPrices;

	/// <summary>
	/// FirstPop is the only bool the constructor sets to true; every other bool field here starts
	/// false.
	/// </summary>
	private bool FirstPop;
	private bool SeenWonder;
	private bool SeenWonderPopupThisSession;

	private int MasterCounter;
	private int TimeSinceLastAd;
	/// <summary>
	/// The constructor seeds this with 9909, far above the other timer seeds of 60 and 999.
	/// </summary>
	private int TimeSinceLastRewardedVideo;
	private int PopulationLeaderboardCounter;
	private int CrewCategory;
	private int InCrewCategory;
	private int PopulationCategory;
	private int BuildingCategory;

	private int TotalLandHeld;

	/// <summary>
	/// These lists have no access modifier, so they are private by C# default, and all of them
	/// start null.
	/// </summary>
	List<CivObj> resourceData;
	List<CivObj> buildingData;
	List<CivObj> upgradeData;
	List<CivObj> unitData;

	List<CivObj> sackable;
	List<CivObj> lootable;
	List<CivObj> killable;
	List<CivObj> HaveTimers;
	List<string> ProfileLog;

	/// <summary>
	/// Color32 channels are bytes from 0 to 255. These colors come from private field initializers,
	/// so they are fixed at construction and cannot be edited in the Inspector.
	/// </summary>
	Color32 DarkRed = new Color32(186, 37, 37, 255);
	Color32 LightRed = new Color32(229, 89, 89, 255);

	/// <summary>
	/// The text colors are fully opaque because their alpha is 255.
	/// </summary>
	Color32 DarkTitle = new Color32(66,59,48,255);
	Color32 ResourceNameColor = new Color32(195,179,154,255);
	Color32 ResourceValueColor = new Color32(255,236,206,255);

	/// <summary>
	/// An alpha of 226 out of 255 leaves this white about 89% opaque (226 / 255 ≈ 0.886).
	/// </summary>
	Color32 AlmostWhite = new Color32(255,255,255,226);

	/// <summary>
	/// Because the field is static, one dictionary is shared by every Game instance and outlives
	/// any single one. Unity never serializes static fields, and this one stays null until code
	/// assigns it.
	/// </summary>
	[NonSerialized] public static Dictionary<string, CivObj> civData;

	private int PreviousSong;
	private bool EnteringPopupName;
	private int CurrentGoal;

	private bool ForceSpecialResource;

	// Speeds
	private float ForegroundMoveSpeed;

	// Text
	private Text[] TickerTexts;
	private RectTransform[] TickerRects;
	private int TickerIndex;
	private float AmountToScroll;
	private string LastMessage;
	private int TheRepeat;

	// Save
	private string SavePiece;
	private int SaveCounter;

	/// <summary>
	/// Unity creates MonoBehaviours itself and may run this constructor more than once, including
	/// in the editor, so the constructor only assigns fields. The values it gives private fields
	/// survive because Unity does not serialize them, and it leaves the public Inspector fields
	/// alone.
	/// </summary>
	public Game() {
		// Both caps are 20. CrewIcons is an Inspector array whose length is set separately, so
		// CrewIconsNumber is not tied to that length here.
		this.CrewMembersLimit = 20;
		this.CrewIconsNumber = 20;
		this.TimeSinceLastRewardedVideo = 9909;
		// This is a float seed of 40f; no other code here reads it.
		this.ForegroundMoveSpeed = 40f;
		this.CrewBonusPercentage = 1;
		// CrewBonusPercentage is 1 and CrewPietyRequirement is 90; both are plain ints, not
		// fractions.
		this.CrewPietyRequirement = 90;
		this.TimeSinceLastCrewButton = 60;
		// This starts at 999, unlike the 60 used for the three board timers below it.
		this.LastCrewChatUpdate = 999;
		this.LastConquestBoardUpdate = 60;
		this.LastCareerBoardUpdate = 60;
		this.LastTowerBoardUpdate = 60;
		// The table has twelve bands in ascending order. In each entry the second number is one
		// below the next entry's first (19 then 20, 1999 then 2000), so the ranges from 0 to
		// 999999999 leave no gap and do not overlap; for example, 150 falls only in the 60 to 199
		// entry. The top bound fits in an int, whose maximum is 2147483647, and because civSizes
		// is private Unity keeps this table.
		this.civSizes = new civSize[]{
			new civSize(0, 19, "Thorp", "thorp"), new civSize(20, 59, "Hamlet", "hamlet"), new civSize(60, 199, "Village", "village"), new civSize(200, 1999, "Suburb", "smallTown"), new civSize(2000, 4999, "Town", "largeTown"), new civSize(5000, 9999, "City", "smallCity"), new civSize(10000, 19999, "Capital", "largeCity"), new civSize(20000, 49999, "County", "metropolis"), new civSize(50000, 99999, "State", "smallNation"), new civSize(100000, 199999, "Nation", "nation"), new civSize(200000, 499999, "Realm", "largeNation"), new civSize(500000, 999999999, "Empire", "empire") };
		// The two notification minimums are 300 and 3600, set here and nowhere else in this code.
		this.NotificationShortMinimum = 300;
		this.NotificationLongMinimum = 3600;
		// Increment starts at 1 rather than the int default of 0.
		this.Increment = 1;
		// ChanceOfSpecialResource gets 0.1f here, while ForceSpecialResource stays false.
		this.ChanceOfSpecialResource = 0.1f;
		// RaidButtonsActiveTime is 20, a plain int; RaidButtons and RaidButtonTexts get their
		// lengths from the Inspector.
		this.RaidButtonsActiveTime = 20;
		// FirstPop starts true, the only flag the constructor raises.
		this.FirstPop = true;
	}
}
