#pragma warning disable 1591

namespace ClpView.Droid {
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		/// <summary>
		/// Every nested class below has the same static constructor, and it runs only on first use
		/// of a non-const member. For this outer class that means a call to UpdateIdValues. Nested
		/// classes are separate types and do not trigger it. Reads of the const ids, such as
		/// Resource.Layout.Main, are copied into the caller as literals and run no static
		/// constructor at all.
		/// </summary>
		static Resource() {
			// Each static constructor hands off to the runtime's ResourceIdManager, so id
			// refreshing has a single entry point.
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		/// <summary>
		/// This is empty because every id below is const. A const cannot be reassigned at run time,
		/// so there is nothing for an id update pass to rewrite here.
		/// </summary>
		public static void UpdateIdValues() {
		}
		
		public partial class Attribute {
			
			// aapt resource value: 0x7f010000
			public const int state_false = 2130771968;
			
			// aapt resource value: 0x7f010002
			public const int state_indeterminate = 2130771970;
			
			// aapt resource value: 0x7f010001
			public const int state_true = 2130771969;
			
			/// <summary>
			/// Each aapt value packs the package byte 0x7f, a type byte and a 16-bit entry number.
			/// Attributes use type 0x01, so 0x7f010000 = 127×16777216 + 1×65536 + 0 = 2130706432 +
			/// 65536 = 2130771968 (state_false).
			/// </summary>
			static Attribute() {
				// All three attribute ids also appear in Styleable.TristateBool. There they are
				// sorted by value, not by name as here, so renaming or removing one changes both
				// places.
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// The private constructor means this holder of constants is never instantiated; the
			/// same holds for every nested class here.
			/// </summary>
			private Attribute() {
			}
		}
		
		public partial class Color {
			
			// aapt resource value: 0x7f040008
			public const int background_dark_grey = 2130968584;
			
			// aapt resource value: 0x7f040007
			public const int background_light_grey = 2130968583;
			
			// aapt resource value: 0x7f040002
			public const int background_selected = 2130968578;
			
			// aapt resource value: 0x7f040000
			public const int dark_blue = 2130968576;
			
			// aapt resource value: 0x7f040006
			public const int text_error = 2130968582;
			
			// aapt resource value: 0x7f040005
			public const int text_highlight = 2130968581;
			
			// aapt resource value: 0x7f040003
			public const int text_primary = 2130968579;
			
			// aapt resource value: 0x7f040004
			public const int text_secondary = 2130968580;
			
			// aapt resource value: 0x7f040001
			public const int white = 2130968577;
			
			/// <summary>
			/// Color ids carry type byte 0x04, so 0x7f040008 = 2130706432 + 4×65536 + 8 =
			/// 2130968584 (background_dark_grey). Fields are listed by name, so entry numbers jump
			/// about; look ids up by name, never by position.
			/// </summary>
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public partial class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int ab_background_textured_clp = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int ab_bottom_solid_clp = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int ab_solid_clp = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int ab_stacked_solid_clp = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int ab_texture_tile_clp = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int ab_transparent_clp = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int back = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int btn_cab_done_clp = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int btn_cab_done_default_clp = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int btn_cab_done_focused_clp = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int btn_cab_done_pressed_clp = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int btn_check = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int btn_toggle = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int btn_toggle_off = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int btn_toggle_on = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int btn_toggle_text = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int cab_background_bottom_clp = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int cab_background_top_clp = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int checked_white = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int checkedbox = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int checkmark_sel = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int cut_style = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int filter = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int folder = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int forward = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int ic_action_help = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int Icon = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int indeterm = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int indeterm_white = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int info = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int list_focused_clp = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int list_pressed_clp = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int logo = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int menu_dropdown_panel_clp = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int minus = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int plain_check = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int plain_unchecked = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int plus = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int progress_bg_clp = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int progress_horizontal_clp = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int progress_primary_clp = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int progress_secondary_clp = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int sel_proj = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int selectable_background_clp = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int settings = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int spinner_ab_default_clp = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int spinner_ab_disabled_clp = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int spinner_ab_focused_clp = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int spinner_ab_pressed_clp = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int spinner_background_ab_clp = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int Splash = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int splash_screen = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int tab_indicator_ab_clp = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int tab_selected_clp = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int tab_selected_focused_clp = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int tab_selected_pressed_clp = 2130837559;
			
			// aapt resource value: 0x7f020038
			public const int tab_unselected_clp = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int tab_unselected_focused_clp = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int tab_unselected_pressed_clp = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int table_cell_background = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int tristate_button = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int tristate_button_white = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public const int @unchecked = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public const int unchecked_white = 2130837567;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			// aapt resource value: 0x7f080030
			public const int CheckboxBtn = 2131230768;
			
			// aapt resource value: 0x7f080024
			public const int DoneCtrl = 2131230756;
			
			// aapt resource value: 0x7f080025
			public const int DoneCtrlCheckbox = 2131230757;
			
			// aapt resource value: 0x7f080026
			public const int DoneCtrlLabel = 2131230758;
			
			// aapt resource value: 0x7f080028
			public const int DoneCtrlMinus = 2131230760;
			
			// aapt resource value: 0x7f080029
			public const int DoneCtrlPlus = 2131230761;
			
			// aapt resource value: 0x7f080039
			public const int MaterialDescription = 2131230777;
			
			// aapt resource value: 0x7f080038
			public const int NMCheckboxBtn = 2131230776;
			
			// aapt resource value: 0x7f08003a
			public const int NMPartDescription = 2131230778;
			
			// aapt resource value: 0x7f08003c
			public const int NMpartNum = 2131230780;
			
			// aapt resource value: 0x7f080049
			public const int SelectionImg = 2131230793;
			
			// aapt resource value: 0x7f080017
			public const int backBtn = 2131230743;
			
			// aapt resource value: 0x7f080004
			public const int bomDetailBin = 2131230724;
			
			// aapt resource value: 0x7f080000
			public const int bomDetailCheckbox = 2131230720;
			
			// aapt resource value: 0x7f080005
			public const int bomDetailCost = 2131230725;
			
			// aapt resource value: 0x7f080003
			public const int bomDetailQty = 2131230723;
			
			// aapt resource value: 0x7f080001
			public const int bomDetailSize = 2131230721;
			
			// aapt resource value: 0x7f080002
			public const int bomDetailVendor = 2131230722;
			
			// aapt resource value: 0x7f080009
			public const int bomMatCost = 2131230729;
			
			// aapt resource value: 0x7f080008
			public const int bomMatName = 2131230728;
			
			// aapt resource value: 0x7f080076
			public const int btnCutTrackHelp = 2131230838;
			
			// aapt resource value: 0x7f080048
			public const int btnReloadSamples = 2131230792;
			
			// aapt resource value: 0x7f080079
			public const int btnSupport = 2131230841;
			
			// aapt resource value: 0x7f080045
			public const int chooserToolbar = 2131230789;
			
			// aapt resource value: 0x7f080010
			public const int ckManual = 2131230736;
			
			// aapt resource value: 0x7f08000f
			public const int ckMaxBottom = 2131230735;
			
			// aapt resource value: 0x7f08000e
			public const int ckMaxSide = 2131230734;
			
			// aapt resource value: 0x7f08000d
			public const int ckPreferCross = 2131230733;
			
			// aapt resource value: 0x7f08000c
			public const int ckPreferRip = 2131230732;
			
			// aapt resource value: 0x7f08000b
			public const int ckStandard = 2131230731;
			
			// aapt resource value: 0x7f08001b
			public const int cutStyleBtn = 2131230747;
			
			// aapt resource value: 0x7f080012
			public const int detailDiagram = 2131230738;
			
			// aapt resource value: 0x7f080014
			public const int detailDiagramDone = 2131230740;
			
			// aapt resource value: 0x7f080011
			public const int detailDiagramDoneCtrl = 2131230737;
			
			// aapt resource value: 0x7f08001d
			public const int detailDiagramInfoBtn = 2131230749;
			
			// aapt resource value: 0x7f08001c
			public const int detailDiagramQty = 2131230748;
			
			// aapt resource value: 0x7f080013
			public const int detailDiagramToolbar = 2131230739;
			
			// aapt resource value: 0x7f080020
			public const int diagramDetailsList = 2131230752;
			
			// aapt resource value: 0x7f08001f
			public const int diagramGroupLabel = 2131230751;
			
			// aapt resource value: 0x7f08001e
			public const int diagramGroupPrefix = 2131230750;
			
			// aapt resource value: 0x7f080018
			public const int diagramNofM = 2131230744;
			
			// aapt resource value: 0x7f080021
			public const int diagramsList = 2131230753;
			
			// aapt resource value: 0x7f080023
			public const int dlcDim = 2131230755;
			
			// aapt resource value: 0x7f080022
			public const int dlcLabel = 2131230754;
			
			// aapt resource value: 0x7f080027
			public const int donectrl_space = 2131230759;
			
			// aapt resource value: 0x7f080015
			public const int filterBtn = 2131230741;
			
			// aapt resource value: 0x7f080019
			public const int forwardBtn = 2131230745;
			
			// aapt resource value: 0x7f080050
			public const int linearLayout1 = 2131230800;
			
			// aapt resource value: 0x7f08002b
			public const int loadingIndicator = 2131230763;
			
			// aapt resource value: 0x7f08002c
			public const int loadingLbl = 2131230764;
			
			// aapt resource value: 0x7f080006
			public const int lvBomDetail = 2131230726;
			
			// aapt resource value: 0x7f080007
			public const int lvBomSummary = 2131230727;
			
			// aapt resource value: 0x7f080044
			public const int lvProjects = 2131230788;
			
			// aapt resource value: 0x7f08002d
			public const int mainFragmentContainer = 2131230765;
			
			// aapt resource value: 0x7f080082
			public const int menu_item_delete_project = 2131230850;
			
			// aapt resource value: 0x7f080083
			public const int menu_item_help = 2131230851;
			
			// aapt resource value: 0x7f080084
			public const int menu_item_open_project = 2131230852;
			
			// aapt resource value: 0x7f080085
			public const int menu_item_settings = 2131230853;
			
			// aapt resource value: 0x7f08002f
			public const int milledPartDetailsList = 2131230767;
			
			// aapt resource value: 0x7f080035
			public const int mlcLabel = 2131230773;
			
			// aapt resource value: 0x7f080036
			public const int mlcText = 2131230774;
			
			// aapt resource value: 0x7f08003d
			public const int nlcLabel = 2131230781;
			
			// aapt resource value: 0x7f08003e
			public const int nlcNumber = 2131230782;
			
			// aapt resource value: 0x7f08002a
			public const int noItemsMessage = 2131230762;
			
			// aapt resource value: 0x7f080037
			public const int nonMilledPartDetailsList = 2131230775;
			
			// aapt resource value: 0x7f08003f
			public const int pager = 2131230783;
			
			// aapt resource value: 0x7f080031
			public const int partDescription = 2131230769;
			
			// aapt resource value: 0x7f080032
			public const int partDimensions = 2131230770;
			
			// aapt resource value: 0x7f080034
			public const int partNum = 2131230772;
			
			// aapt resource value: 0x7f080033
			public const int partQtyMilled = 2131230771;
			
			// aapt resource value: 0x7f08003b
			public const int partQtyNonMilled = 2131230779;
			
			// aapt resource value: 0x7f080043
			public const int partsList = 2131230787;
			
			// aapt resource value: 0x7f08004c
			public const int projectCost = 2131230796;
			
			// aapt resource value: 0x7f08004b
			public const int projectDate = 2131230795;
			
			// aapt resource value: 0x7f08004e
			public const int projectDiagrams = 2131230798;
			
			// aapt resource value: 0x7f08004a
			public const int projectName = 2131230794;
			
			// aapt resource value: 0x7f08004d
			public const int projectParts = 2131230797;
			
			// aapt resource value: 0x7f08000a
			public const int radioGroup1 = 2131230730;
			
			// aapt resource value: 0x7f080052
			public const int relativeLayout1 = 2131230802;
			
			// aapt resource value: 0x7f080056
			public const int relativeLayout2 = 2131230806;
			
			// aapt resource value: 0x7f08005b
			public const int relativeLayout3 = 2131230811;
			
			// aapt resource value: 0x7f08006a
			public const int rlAreaUnits = 2131230826;
			
			// aapt resource value: 0x7f080074
			public const int rlCutTrack = 2131230836;
			
			// aapt resource value: 0x7f08005e
			public const int rlDecDigits = 2131230814;
			
			// aapt resource value: 0x7f080064
			public const int rlLinUnits = 2131230820;
			
			// aapt resource value: 0x7f080070
			public const int rlQtyStyle = 2131230832;
			
			// aapt resource value: 0x7f080078
			public const int segAuto = 2131230840;
			
			// aapt resource value: 0x7f080073
			public const int segCutQty = 2131230835;
			
			// aapt resource value: 0x7f080062
			public const int segDecDigitsA = 2131230818;
			
			// aapt resource value: 0x7f080061
			public const int segDecDigitsB = 2131230817;
			
			// aapt resource value: 0x7f080060
			public const int segDecDigitsC = 2131230816;
			
			// aapt resource value: 0x7f080055
			public const int segEnglish = 2131230805;
			
			// aapt resource value: 0x7f080068
			public const int segFeet = 2131230824;
			
			// aapt resource value: 0x7f080069
			public const int segInches = 2131230825;
			
			// aapt resource value: 0x7f080058
			public const int segLxW = 2131230808;
			
			// aapt resource value: 0x7f080077
			public const int segManual = 2131230839;
			
			// aapt resource value: 0x7f080054
			public const int segMetric = 2131230804;
			
			// aapt resource value: 0x7f08006d
			public const int segSqFt = 2131230829;
			
			// aapt resource value: 0x7f08006e
			public const int segSqIn = 2131230830;
			
			// aapt resource value: 0x7f080059
			public const int segWxL = 2131230809;
			
			// aapt resource value: 0x7f080072
			public const int segXqty = 2131230834;
			
			// aapt resource value: 0x7f080067
			public const int segYards = 2131230823;
			
			// aapt resource value: 0x7f08007b
			public const int sghcLabel = 2131230843;
			
			// aapt resource value: 0x7f08007c
			public const int singleFragmentContainer = 2131230844;
			
			// aapt resource value: 0x7f08002e
			public const int singlePartImage = 2131230766;
			
			// aapt resource value: 0x7f080016
			public const int space1 = 2131230742;
			
			// aapt resource value: 0x7f08001a
			public const int space2 = 2131230746;
			
			// aapt resource value: 0x7f08004f
			public const int sv1 = 2131230799;
			
			// aapt resource value: 0x7f08005d
			public const int tbUseFractions = 2131230813;
			
			// aapt resource value: 0x7f080051
			public const int textView1 = 2131230801;
			
			// aapt resource value: 0x7f080053
			public const int textView2 = 2131230803;
			
			// aapt resource value: 0x7f080057
			public const int textView3 = 2131230807;
			
			// aapt resource value: 0x7f08007e
			public const int thumbnailCenterLayout = 2131230846;
			
			// aapt resource value: 0x7f08007d
			public const int thumbnailCheckbox = 2131230845;
			
			// aapt resource value: 0x7f08007f
			public const int thumbnailDiagNum = 2131230847;
			
			// aapt resource value: 0x7f080081
			public const int thumbnailDiagram = 2131230849;
			
			// aapt resource value: 0x7f080080
			public const int thumbnailQty = 2131230848;
			
			// aapt resource value: 0x7f080046
			public const int toggleDate = 2131230790;
			
			// aapt resource value: 0x7f080040
			public const int toggleLabor = 2131230784;
			
			// aapt resource value: 0x7f080041
			public const int toggleMilled = 2131230785;
			
			// aapt resource value: 0x7f080047
			public const int toggleName = 2131230791;
			
			// aapt resource value: 0x7f080042
			public const int toggleOther = 2131230786;
			
			// aapt resource value: 0x7f08006b
			public const int tvArea = 2131230827;
			
			// aapt resource value: 0x7f080075
			public const int tvCutTrack = 2131230837;
			
			// aapt resource value: 0x7f08005a
			public const int tvDDO = 2131230810;
			
			// aapt resource value: 0x7f08005f
			public const int tvDecDigits = 2131230815;
			
			// aapt resource value: 0x7f080065
			public const int tvLineal = 2131230821;
			
			// aapt resource value: 0x7f080066
			public const int tvMeter = 2131230822;
			
			// aapt resource value: 0x7f08006f
			public const int tvPartsSettings = 2131230831;
			
			// aapt resource value: 0x7f080071
			public const int tvQtyDisp = 2131230833;
			
			// aapt resource value: 0x7f08006c
			public const int tvSqM = 2131230828;
			
			// aapt resource value: 0x7f080063
			public const int tvStatsUnits = 2131230819;
			
			// aapt resource value: 0x7f08005c
			public const int tvUseFrac = 2131230812;
			
			// aapt resource value: 0x7f08007a
			public const int tvVersion = 2131230842;
			
			/// <summary>
			/// View and menu-item ids share type byte 0x08, so 0x7f080085 = 2130706432 + 8×65536 +
			/// 133 = 2131230853 (menu_item_settings). These must stay const, because
			/// RootTabsActivity uses them as switch case labels, which C# accepts only for
			/// compile-time constants.
			/// </summary>
			static Id() {
				// Menu item ids live in this class, not in Menu. Menu holds one id per whole menu
				// file passed to MenuInflater.Inflate, while the items inside those files get
				// their ids here and come back through IMenuItem.ItemId.
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f030000
			public const int BomDetailCell = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int BomDetailFragment = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int BomSummary = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int BomSummaryCell = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int CuttingStyleChooser = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int DetailDiagramScreen = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int DiagramGroupHeaderCell = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int DiagramInfoScreen = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int DiagramsList = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int DimLabelCell = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int DoneQtyCtrl = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int EmptyTablePlaceholderCell = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int LoadingCell = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int Main = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int MilledPartDetailFragment = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int MilledPartSummaryCell = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int MultilineCell = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int NonMilledPartDetailFragment = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int NonMilledPartSummaryCell = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int NumericLabelCell = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int PartDetailPager = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int PartsList = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int ProjectChooser = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int ProjectChooserCell = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int Settings = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int SimpleGroupHeaderCell = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int SingleFragmentLayout = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int ThumbnailCell = 2130903067;
			
			/// <summary>
			/// Layout ids carry type byte 0x03, one per layout file, so 0x7f03000d = 2130706432 +
			/// 3×65536 + 13 = 2130903053 (Main, the value passed to SetContentView).
			/// </summary>
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class Menu {
			
			// aapt resource value: 0x7f070000
			public const int chooser_context = 2131165184;
			
			// aapt resource value: 0x7f070001
			public const int chooser_options = 2131165185;
			
			// aapt resource value: 0x7f070002
			public const int main_options = 2131165186;
			
			/// <summary>
			/// Menu ids carry type byte 0x07, so 0x7f070002 = 2130706432 + 7×65536 + 2 = 2131165186
			/// (main_options, the value passed to MenuInflater.Inflate).
			/// </summary>
			static Menu() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f050000
			public const int app_name = 2131034112;
			
			// aapt resource value: 0x7f050003
			public const int bom = 2131034115;
			
			// aapt resource value: 0x7f05001b
			public const int cut_style_cross = 2131034139;
			
			// aapt resource value: 0x7f05001e
			public const int cut_style_manual = 2131034142;
			
			// aapt resource value: 0x7f05001d
			public const int cut_style_maxBottOC = 2131034141;
			
			// aapt resource value: 0x7f05001c
			public const int cut_style_maxSideOC = 2131034140;
			
			// aapt resource value: 0x7f05001a
			public const int cut_style_rip = 2131034138;
			
			// aapt resource value: 0x7f050019
			public const int cut_style_std = 2131034137;
			
			// aapt resource value: 0x7f05002e
			public const int cut_track_err_msg = 2131034158;
			
			// aapt resource value: 0x7f05002d
			public const int cut_track_help_msg = 2131034157;
			
			// aapt resource value: 0x7f05002c
			public const int cut_track_help_title = 2131034156;
			
			// aapt resource value: 0x7f050018
			public const int cutting_chooser_title = 2131034136;
			
			// aapt resource value: 0x7f050021
			public const int cutting_options = 2131034145;
			
			// aapt resource value: 0x7f05000a
			public const int date = 2131034122;
			
			// aapt resource value: 0x7f05000e
			public const int delete_project = 2131034126;
			
			// aapt resource value: 0x7f05001f
			public const int diagram_details = 2131034143;
			
			// aapt resource value: 0x7f050002
			public const int diagrams = 2131034114;
			
			// aapt resource value: 0x7f050029
			public const int dim_disp_options = 2131034153;
			
			// aapt resource value: 0x7f050023
			public const int dimensions = 2131034147;
			
			// aapt resource value: 0x7f050025
			public const int edge_banding = 2131034149;
			
			// aapt resource value: 0x7f050010
			public const int file_error_msg = 2131034128;
			
			// aapt resource value: 0x7f05000f
			public const int file_error_title = 2131034127;
			
			// aapt resource value: 0x7f050017
			public const int filteredMsg = 2131034135;
			
			// aapt resource value: 0x7f050016
			public const int filteredTitle = 2131034134;
			
			// aapt resource value: 0x7f050008
			public const int first_time_msg = 2131034120;
			
			// aapt resource value: 0x7f050007
			public const int first_time_title = 2131034119;
			
			// aapt resource value: 0x7f050009
			public const int help = 2131034121;
			
			// aapt resource value: 0x7f050012
			public const int labor = 2131034130;
			
			// aapt resource value: 0x7f050024
			public const int material = 2131034148;
			
			// aapt resource value: 0x7f050028
			public const int measurements = 2131034152;
			
			// aapt resource value: 0x7f050011
			public const int milled = 2131034129;
			
			// aapt resource value: 0x7f050027
			public const int misc = 2131034151;
			
			// aapt resource value: 0x7f05000b
			public const int name = 2131034123;
			
			// aapt resource value: 0x7f050015
			public const int noDiagramsMessage = 2131034133;
			
			// aapt resource value: 0x7f050014
			public const int noPartsMessage = 2131034132;
			
			// aapt resource value: 0x7f050026
			public const int notes = 2131034150;
			
			// aapt resource value: 0x7f050005
			public const int open_project = 2131034117;
			
			// aapt resource value: 0x7f050013
			public const int other = 2131034131;
			
			// aapt resource value: 0x7f050001
			public const int parts = 2131034113;
			
			// aapt resource value: 0x7f050006
			public const int projects_title = 2131034118;
			
			// aapt resource value: 0x7f05000d
			public const int restore_samples_msg = 2131034125;
			
			// aapt resource value: 0x7f05000c
			public const int restore_samples_title = 2131034124;
			
			// aapt resource value: 0x7f050004
			public const int settings = 2131034116;
			
			// aapt resource value: 0x7f050022
			public const int stats = 2131034146;
			
			// aapt resource value: 0x7f05002a
			public const int stats_units = 2131034154;
			
			// aapt resource value: 0x7f050020
			public const int stock_info = 2131034144;
			
			// aapt resource value: 0x7f05002b
			public const int support = 2131034155;
			
			/// <summary>
			/// String ids carry type byte 0x05, so 0x7f050003 = 2130706432 + 5×65536 + 3 =
			/// 2131034115 (bom). These are ids, not text; Resources.GetString turns one into the
			/// localized string, as AddTab does for the tab titles.
			/// </summary>
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public partial class Style {
			
			// aapt resource value: 0x7f060006
			public const int ActionBar_Solid_Clp = 2131099654;
			
			// aapt resource value: 0x7f060008
			public const int ActionBar_Transparent_Clp = 2131099656;
			
			// aapt resource value: 0x7f06000b
			public const int ActionBarTabStyle_Clp = 2131099659;
			
			// aapt resource value: 0x7f06000e
			public const int ActionButton_CloseMode_Clp = 2131099662;
			
			// aapt resource value: 0x7f060001
			public const int AppTheme = 2131099649;
			
			// aapt resource value: 0x7f060003
			public const int CheckboxBtnStyle = 2131099651;
			
			// aapt resource value: 0x7f060007
			public const int Clp_ActionBar_TitleTextStyle = 2131099655;
			
			// aapt resource value: 0x7f06000a
			public const int DropDownListView_Clp = 2131099658;
			
			// aapt resource value: 0x7f06000c
			public const int DropDownNav_Clp = 2131099660;
			
			// aapt resource value: 0x7f060009
			public const int PopupMenu_Clp = 2131099657;
			
			// aapt resource value: 0x7f06000d
			public const int ProgressBar_Clp = 2131099661;
			
			// aapt resource value: 0x7f060002
			public const int SegmentBtnStyle = 2131099650;
			
			// aapt resource value: 0x7f06000f
			public const int Theme_Clp_Widget = 2131099663;
			
			// aapt resource value: 0x7f060000
			public const int ThemeSplash = 2131099648;
			
			// aapt resource value: 0x7f060004
			public const int TristateCheckboxStyle = 2131099652;
			
			// aapt resource value: 0x7f060005
			public const int TristateCheckboxWhiteStyle = 2131099653;
			
			/// <summary>
			/// Style ids carry type byte 0x06, and ThemeSplash is entry 0 at 2130706432 + 6×65536 =
			/// 2131099648. Underscores in these names may stand for dots in the style name, since a
			/// dot cannot appear in a C# identifier.
			/// </summary>
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		public partial class Styleable {
			
			/// <summary>
			/// These are the attribute ids for the TristateBool styleable, in ascending order:
			/// 2130771968 (state_false), 2130771969 (state_true), 2130771970 (state_indeterminate).
			/// The index constants below point into this array, and into a TypedArray obtained with
			/// it, so element order must match them; index 2 reads state_indeterminate. The array
			/// is a writable static field, so any write to it changes every later lookup.
			/// </summary>
			public static int[] TristateBool = new int[] {
					2130771968,
					2130771969,
					2130771970};
			
			// aapt resource value: 0
			public const int TristateBool_state_false = 0;
			
			// aapt resource value: 2
			public const int TristateBool_state_indeterminate = 2;
			
			// aapt resource value: 1
			public const int TristateBool_state_true = 1;
			
			/// <summary>
			/// Unlike the other nested classes, this one has a static field, so its static
			/// constructor does run, before the first read of TristateBool.
			/// </summary>
			static Styleable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
