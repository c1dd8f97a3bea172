#pragma warning disable 1591

namespace MidaDex.Mobile.Droid {
	
	
	public partial class Resource {
		
		public partial class Styleable {
			
			static Styleable() {
				ActionBar = new int[] {
					2130772035,
					2130772037,
					2130772038,
					2130772039,
					2130772040,
					2130772041,
					2130772042,
					2130772043,
					2130772044,
					2130772045,
					2130772046,
					2130772047,
					2130772048,
					2130772049,
					2130772050,
					2130772051,
					2130772052,
					2130772053,
					2130772054,
					2130772055,
					2130772056,
					2130772057,
					2130772058,
					2130772059,
					2130772060,
					2130772061,
					2130772062,
					2130772063,
					2130772133};
				
				ActionBarLayout = new int[] {
					16842931};
				
				ActionMenuItemView = new int[] {
					16843071};
				
				ActionMode = new int[] {
					2130772035,
					2130772041,
					2130772042,
					2130772046,
					2130772048,
					2130772064};
				
				ActivityChooserView = new int[] {
					2130772065,
					2130772066};
				
				AdsAttrs = new int[] {
					2130771997,
					2130771998,
					2130771999};
				
				AlertDialog = new int[] {
					16842994,
					2130772067,
					2130772068,
					2130772069,
					2130772070,
					2130772071,
					2130772072};
				
				AppBarLayout = new int[] {
					16842964,
					16843919,
					16844096,
					2130772062,
					2130772280};
				
				AppBarLayoutStates = new int[] {
					2130772281,
					2130772282};
				
				AppBarLayout_Layout = new int[] {
					2130772283,
					2130772284};
				
				AppCompatImageView = new int[] {
					16843033,
					2130772073,
					2130772074,
					2130772075};
				
				AppCompatSeekBar = new int[] {
					16843074,
					2130772076,
					2130772077,
					2130772078};
				
				AppCompatTextHelper = new int[] {
					16842804,
					16843117,
					16843118,
					16843119,
					16843120,
					16843666,
					16843667};
				
				AppCompatTextView = new int[] {
					16842804,
					2130772079,
					2130772080,
					2130772081,
					2130772082,
					2130772083,
					2130772084,
					2130772085};
				
				AppCompatTheme = new int[] {
					16842839,
					16842926,
					2130772086,
					2130772087,
					2130772088,
					2130772089,
					2130772090,
					2130772091,
					2130772092,
					2130772093,
					2130772094,
					2130772095,
					2130772096,
					2130772097,
					2130772098,
					2130772099,
					2130772100,
					2130772101,
					2130772102,
					2130772103,
					2130772104,
					2130772105,
					2130772106,
					2130772107,
					2130772108,
					2130772109,
					2130772110,
					2130772111,
					2130772112,
					2130772113,
					2130772114,
					2130772115,
					2130772116,
					2130772117,
					2130772118,
					2130772119,
					2130772120,
					2130772121,
					2130772122,
					2130772123,
					2130772124,
					2130772125,
					2130772126,
					2130772127,
					2130772128,
					2130772129,
					2130772130,
					2130772131,
					2130772132,
					2130772133,
					2130772134,
					2130772135,
					2130772136,
					2130772137,
					2130772138,
					2130772139,
					2130772140,
					2130772141,
					2130772142,
					2130772143,
					2130772144,
					2130772145,
					2130772146,
					2130772147,
					2130772148,
					2130772149,
					2130772150,
					2130772151,
					2130772152,
					2130772153,
					2130772154,
					2130772155,
					2130772156,
					2130772157,
					2130772158,
					2130772159,
					2130772160,
					2130772161,
					2130772162,
					2130772163,
					2130772164,
					2130772165,
					2130772166,
					2130772167,
					2130772168,
					2130772169,
					2130772170,
					2130772171,
					2130772172,
					2130772173,
					2130772174,
					2130772175,
					2130772176,
					2130772177,
					2130772178,
					2130772179,
					2130772180,
					2130772181,
					2130772182,
					2130772183,
					2130772184,
					2130772185,
					2130772186,
					2130772187,
					2130772188,
					2130772189,
					2130772190,
					2130772191,
					2130772192,
					2130772193,
					2130772194,
					2130772195,
					2130772196,
					2130772197,
					2130772198,
					2130772199,
					2130772200,
					2130772201,
					2130772202};
				
				BottomNavigationView = new int[] {
					2130772062,
					2130772323,
					2130772324,
					2130772325,
					2130772326};
				
				BottomSheetBehavior_Layout = new int[] {
					2130772285,
					2130772286,
					2130772287};
				
				ButtonBarLayout = new int[] {
					2130772203};
				
				CardView = new int[] {
					16843071,
					16843072,
					2130772023,
					2130772024,
					2130772025,
					2130772026,
					2130772027,
					2130772028,
					2130772029,
					2130772030,
					2130772031,
					2130772032,
					2130772033};
				
				CirclePageIndicator = new int[] {
					2130772378,
					2130772379,
					2130772380,
					2130772381,
					2130772382,
					2130772383,
					2130772384,
					2130772385};
				
				CollapsingToolbarLayout = new int[] {
					2130772037,
					2130772288,
					2130772289,
					2130772290,
					2130772291,
					2130772292,
					2130772293,
					2130772294,
					2130772295,
					2130772296,
					2130772297,
					2130772298,
					2130772299,
					2130772300,
					2130772301,
					2130772302};
				
				CollapsingToolbarLayout_Layout = new int[] {
					2130772303,
					2130772304};
				
				ColorStateListItem = new int[] {
					16843173,
					16843551,
					2130772204};
				
				CompoundButton = new int[] {
					16843015,
					2130772205,
					2130772206};
				
				CoordinatorLayout = new int[] {
					2130772305,
					2130772306};
				
				CoordinatorLayout_Layout = new int[] {
					16842931,
					2130772307,
					2130772308,
					2130772309,
					2130772310,
					2130772311,
					2130772312};
				
				DesignTheme = new int[] {
					2130772313,
					2130772314,
					2130772315};
				
				DrawerArrowToggle = new int[] {
					2130772207,
					2130772208,
					2130772209,
					2130772210,
					2130772211,
					2130772212,
					2130772213,
					2130772214};
				
				FloatingActionButton = new int[] {
					2130772062,
					2130772278,
					2130772279,
					2130772316,
					2130772317,
					2130772318,
					2130772319,
					2130772320};
				
				FloatingActionButton_Behavior_Layout = new int[] {
					2130772321};
				
				FontFamily = new int[] {
					2130772362,
					2130772363,
					2130772364,
					2130772365,
					2130772366,
					2130772367};
				
				FontFamilyFont = new int[] {
					16844082,
					16844083,
					16844095,
					2130772368,
					2130772369,
					2130772370};
				
				ForegroundLinearLayout = new int[] {
					16843017,
					16843264,
					2130772322};
				
				LinearLayoutCompat = new int[] {
					16842927,
					16842948,
					16843046,
					16843047,
					16843048,
					2130772045,
					2130772215,
					2130772216,
					2130772217};
				
				LinearLayoutCompat_Layout = new int[] {
					16842931,
					16842996,
					16842997,
					16843137};
				
				ListPopupWindow = new int[] {
					16843436,
					16843437};
				
				LoadingImageView = new int[] {
					2130771991,
					2130771992,
					2130771993};
				
				MapAttrs = new int[] {
					2130771968,
					2130771969,
					2130771970,
					2130771971,
					2130771972,
					2130771973,
					2130771974,
					2130771975,
					2130771976,
					2130771977,
					2130771978,
					2130771979,
					2130771980,
					2130771981,
					2130771982,
					2130771983,
					2130771984,
					2130771985,
					2130771986,
					2130771987,
					2130771988,
					2130771989,
					2130771990};
				
				MediaRouteButton = new int[] {
					16843071,
					16843072,
					2130772021,
					2130772022};
				
				MenuGroup = new int[] {
					16842766,
					16842960,
					16843156,
					16843230,
					16843231,
					16843232};
				
				MenuItem = new int[] {
					16842754,
					16842766,
					16842960,
					16843014,
					16843156,
					16843230,
					16843231,
					16843233,
					16843234,
					16843235,
					16843236,
					16843237,
					16843375,
					2130772218,
					2130772219,
					2130772220,
					2130772221,
					2130772222,
					2130772223,
					2130772224,
					2130772225,
					2130772226,
					2130772227};
				
				MenuView = new int[] {
					16842926,
					16843052,
					16843053,
					16843054,
					16843055,
					16843056,
					16843057,
					2130772228,
					2130772229};
				
				MvxBinding = new int[] {
					2130772371,
					2130772372};
				
				MvxControl = new int[] {
					2130772373};
				
				MvxExpandableListView = new int[] {
					2130772376};
				
				MvxListView = new int[] {
					2130772374,
					2130772375};
				
				NavigationView = new int[] {
					16842964,
					16842973,
					16843039,
					2130772062,
					2130772323,
					2130772324,
					2130772325,
					2130772326,
					2130772327,
					2130772328};
				
				PopupWindow = new int[] {
					16843126,
					16843465,
					2130772230};
				
				PopupWindowBackgroundState = new int[] {
					2130772231};
				
				RecycleListView = new int[] {
					2130772232,
					2130772233};
				
				RecyclerView = new int[] {
					16842948,
					16842993,
					2130772000,
					2130772001,
					2130772002,
					2130772003,
					2130772004,
					2130772005,
					2130772006,
					2130772007,
					2130772008};
				
				ScrimInsetsFrameLayout = new int[] {
					2130772329};
				
				ScrollingViewBehavior_Layout = new int[] {
					2130772330};
				
				SearchView = new int[] {
					16842970,
					16843039,
					16843296,
					16843364,
					2130772234,
					2130772235,
					2130772236,
					2130772237,
					2130772238,
					2130772239,
					2130772240,
					2130772241,
					2130772242,
					2130772243,
					2130772244,
					2130772245,
					2130772246};
				
				SegmentedControlOption = new int[] {
					2130772386,
					2130772387,
					2130772388,
					2130772389};
				
				SignInButton = new int[] {
					2130771994,
					2130771995,
					2130771996};
				
				SnackbarLayout = new int[] {
					16843039,
					2130772062,
					2130772331};
				
				Spinner = new int[] {
					16842930,
					16843126,
					16843131,
					16843362,
					2130772063};
				
				SwitchCompat = new int[] {
					16843044,
					16843045,
					16843074,
					2130772247,
					2130772248,
					2130772249,
					2130772250,
					2130772251,
					2130772252,
					2130772253,
					2130772254,
					2130772255,
					2130772256,
					2130772257};
				
				TabItem = new int[] {
					16842754,
					16842994,
					16843087};
				
				TabLayout = new int[] {
					2130772332,
					2130772333,
					2130772334,
					2130772335,
					2130772336,
					2130772337,
					2130772338,
					2130772339,
					2130772340,
					2130772341,
					2130772342,
					2130772343,
					2130772344,
					2130772345,
					2130772346,
					2130772347};
				
				TextAppearance = new int[] {
					16842901,
					16842902,
					16842903,
					16842904,
					16842906,
					16842907,
					16843105,
					16843106,
					16843107,
					16843108,
					16843692,
					2130772079,
					2130772085};
				
				TextInputLayout = new int[] {
					16842906,
					16843088,
					2130772348,
					2130772349,
					2130772350,
					2130772351,
					2130772352,
					2130772353,
					2130772354,
					2130772355,
					2130772356,
					2130772357,
					2130772358,
					2130772359,
					2130772360,
					2130772361};
				
				Toolbar = new int[] {
					16842927,
					16843072,
					2130772037,
					2130772040,
					2130772044,
					2130772056,
					2130772057,
					2130772058,
					2130772059,
					2130772060,
					2130772061,
					2130772063,
					2130772258,
					2130772259,
					2130772260,
					2130772261,
					2130772262,
					2130772263,
					2130772264,
					2130772265,
					2130772266,
					2130772267,
					2130772268,
					2130772269,
					2130772270,
					2130772271,
					2130772272,
					2130772273,
					2130772274};
				
				View = new int[] {
					16842752,
					16842970,
					2130772275,
					2130772276,
					2130772277};
				
				ViewBackgroundHelper = new int[] {
					16842964,
					2130772278,
					2130772279};
				
				ViewPagerIndicator = new int[] {
					2130772377};
				
				ViewStubCompat = new int[] {
					16842960,
					16842994,
					16842995};
				
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
			
			public static int[] ActionBar;
			
			public static int[] ActionBarLayout;
			
			public static int[] ActionMenuItemView;
			
			public static int[] ActionMode;
			
			public static int[] ActivityChooserView;
			
			public static int[] AdsAttrs;
			
			public static int[] AlertDialog;
			
			public static int[] AppBarLayout;
			
			public static int[] AppBarLayoutStates;
			
			public static int[] AppBarLayout_Layout;
			
			public static int[] AppCompatImageView;
			
			public static int[] AppCompatSeekBar;
			
			public static int[] AppCompatTextHelper;
			
			public static int[] AppCompatTextView;
			
			public static int[] AppCompatTheme;
			
			public static int[] BottomNavigationView;
			
			public static int[] BottomSheetBehavior_Layout;
			
			public static int[] ButtonBarLayout;
			
			public static int[] CardView;
			
			public static int[] CirclePageIndicator;
			
			public static int[] CollapsingToolbarLayout;
			
			public static int[] CollapsingToolbarLayout_Layout;
			
			public static int[] ColorStateListItem;
			
			public static int[] CompoundButton;
			
			public static int[] CoordinatorLayout;
			
			public static int[] CoordinatorLayout_Layout;
			
			public static int[] DesignTheme;
			
			public static int[] DrawerArrowToggle;
			
			public static int[] FloatingActionButton;
			
			public static int[] FloatingActionButton_Behavior_Layout;
			
			public static int[] FontFamily;
			
			public static int[] FontFamilyFont;
			
			public static int[] ForegroundLinearLayout;
			
			public static int[] LinearLayoutCompat;
			
			public static int[] LinearLayoutCompat_Layout;
			
			public static int[] ListPopupWindow;
			
			public static int[] LoadingImageView;
			
			public static int[] MapAttrs;
			
			public static int[] MediaRouteButton;
			
			public static int[] MenuGroup;
			
			public static int[] MenuItem;
			
			public static int[] MenuView;
			
			public static int[] MvxBinding;
			
			public static int[] MvxControl;
			
			public static int[] MvxExpandableListView;
			
			public static int[] MvxListView;
			
			public static int[] NavigationView;
			
			public static int[] PopupWindow;
			
			public static int[] PopupWindowBackgroundState;
			
			public static int[] RecycleListView;
			
			public static int[] RecyclerView;
			
			public static int[] ScrimInsetsFrameLayout;
			
			public static int[] ScrollingViewBehavior_Layout;
			
			public static int[] SearchView;
			
			public static int[] SegmentedControlOption;
			
			public static int[] SignInButton;
			
			public static int[] SnackbarLayout;
			
			public static int[] Spinner;
			
			public static int[] SwitchCompat;
			
			public static int[] TabItem;
			
			public static int[] TabLayout;
			
			public static int[] TextAppearance;
			
			public static int[] TextInputLayout;
			
			public static int[] Toolbar;
			
			public static int[] View;
			
			public static int[] ViewBackgroundHelper;
			
			public static int[] ViewPagerIndicator;
			
			public static int[] ViewStubCompat;
			
			public const int SegmentedControlOption_floatingLineColor = 0;
			
			public const int SegmentedControlOption_floatingLineHeightSelected = 1;
			
			public const int SegmentedControlOption_floatingLineHeightUnselected = 2;
			
			public const int SegmentedControlOption_segmentedControlButtonStyle = 3;
			
		}
		
		public partial class Attribute {
			
			// aapt resource value: 2130772386
			public const int floatingLineColor = 2130772386;
			
			// aapt resource value: 2130772387
			public const int floatingLineHeightSelected = 2130772387;
			
			// aapt resource value: 2130772388
			public const int floatingLineHeightUnselected = 2130772388;
			
			// aapt resource value: 2130772389
			public const int segmentedControlButtonStyle = 2130772389;
			
			private Attribute() {
			}
		}
		
		public partial class Color {
			
			// aapt resource value: 2131427328
			public const int brockSilver = 2131427328;
			
			private Color() {
			}
		}
		
		public partial class Drawable {
			
			// aapt resource value: 2130837600
			public const int icon = 2130837600;
			
			// aapt resource value: 2130837601
			public const int LeftRadioButton = 2130837601;
			
			// aapt resource value: 2130837602
			public const int RightRadioButton = 2130837602;
			
			// aapt resource value: 2130837620
			public const int fab_background_gray = 2130837620;
			
			// aapt resource value: 2130837621
			public const int fab_background_blue = 2130837621;
			
			// aapt resource value: 2130837622
			public const int fab_background_green = 2130837622;
			
			// aapt resource value: 2130837623
			public const int fab_background_default = 2130837623;
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			// aapt resource value: 2131230720
			public const int tabLayout_picker_icon = 2131230720;
			
			// aapt resource value: 2131230721
			public const int tabLayout_picker_title = 2131230721;
			
			private Id() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 2130903040
			public const int RadioButtonSegmented = 2130903040;
			
			// aapt resource value: 2130903041
			public const int SplashScreen = 2130903041;
			
			// aapt resource value: 2130903042
			public const int tabLayout = 2130903042;
			
			private Layout() {
			}
		}
		
		public partial class Style {
			
			// aapt resource value: 2131296256
			public const int MainTheme = 2131296256;
			
			// aapt resource value: 2131296257
			public const int SegmentedControlDefaultStyle = 2131296257;
			
			// aapt resource value: 2131296258
			public const int Theme_Splash = 2131296258;
			
			private Style() {
			}
		}
	}
}
#pragma warning restore 1591
