#pragma warning disable 1591

namespace EFBHD
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		public Resource()
		{
		}

		public static void UpdateIdValues()
		{
		}
		
		public class Animation
		{
			
			// aapt resource value: 0x7f040000
			public const int grow = 2130968576;
			
			// aapt resource value: 0x7f040001
			public const int rotate_center = 2130968577;
			
			// aapt resource value: 0x7f040002
			public const int shrink = 2130968578;
			
			// aapt resource value: 0x7f040003
			public const int spin_me = 2130968579;
			
			static Animation()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animation()
			{
			}
		}
		
		public class Array
		{
			
			// aapt resource value: 0x7f080000
			public const int prefsDefaultTabArray = 2131230720;
			
			// aapt resource value: 0x7f080001
			public const int prefsDefaultTabValues = 2131230721;
			
			// aapt resource value: 0x7f080002
			public const int prefsPDFConversionArray = 2131230722;
			
			// aapt resource value: 0x7f080003
			public const int prefsPDFConversionValues = 2131230723;
			
			static Array()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Array()
			{
			}
		}
		
		public class Attribute
		{
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}
		
		public class Color
		{
			
			// aapt resource value: 0x7f090002
			public const int black = 2131296258;
			
			// aapt resource value: 0x7f090004
			public const int grey = 2131296260;
			
			// aapt resource value: 0x7f090003
			public const int lightgrey = 2131296259;
			
			// aapt resource value: 0x7f090006
			public const int listseparator = 2131296262;
			
			// aapt resource value: 0x7f090000
			public const int semitrans = 2131296256;
			
			// aapt resource value: 0x7f090001
			public const int transparent = 2131296257;
			
			// aapt resource value: 0x7f090005
			public const int white = 2131296261;
			
			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color()
			{
			}
		}
		
		public class Drawable
		{
			
			// aapt resource value: 0x7f020000
			public const int airport = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int airport_helo = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int airport_seaplane = 2130837506;
			
			// aapt resource value: 0x7f020040
			public const int akwac32x32 = 2130837568;
			
			// aapt resource value: 0x7f020041
			public const int auonc32x32 = 2130837569;
			
			// aapt resource value: 0x7f020042
			public const int backarrow = 2130837570;
			
			// aapt resource value: 0x7f020043
			public const int background_tablet = 2130837571;
			
			// aapt resource value: 0x7f020044
			public const int blank_32x32 = 2130837572;
			
			// aapt resource value: 0x7f020003
			public const int blank_back = 2130837507;
			
			// aapt resource value: 0x7f020045
			public const int button_object_icon = 2130837573;
			
			// aapt resource value: 0x7f020004
			public const int charts_manuals_back = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int clear = 2130837509;
			
			// aapt resource value: 0x7f020046
			public const int cuwac32x32 = 2130837574;
			
			// aapt resource value: 0x7f020047
			public const int dataset48 = 2130837575;
			
			// aapt resource value: 0x7f020048
			public const int delete48 = 2130837576;
			
			// aapt resource value: 0x7f020006
			public const int dlgback = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int dlgrefresh = 2130837511;
			
			// aapt resource value: 0x7f020049
			public const int efbtransparent = 2130837577;
			
			// aapt resource value: 0x7f02004a
			public const int erh32x32 = 2130837578;
			
			// aapt resource value: 0x7f02004b
			public const int erl32x32 = 2130837579;
			
			// aapt resource value: 0x7f02004c
			public const int exclamation48 = 2130837580;
			
			// aapt resource value: 0x7f02004d
			public const int fileicon = 2130837581;
			
			// aapt resource value: 0x7f02004e
			public const int foldericon = 2130837582;
			
			// aapt resource value: 0x7f02004f
			public const int heli32x32 = 2130837583;
			
			// aapt resource value: 0x7f020008
			public const int helo0 = 2130837512;
			
			// aapt resource value: 0x7f020050
			public const int ic_dialog_alert = 2130837584;
			
			// aapt resource value: 0x7f020051
			public const int ic_dialog_info = 2130837585;
			
			// aapt resource value: 0x7f020052
			public const int ic_menu_archive = 2130837586;
			
			// aapt resource value: 0x7f020009
			public const int icon = 2130837513;
			
			// aapt resource value: 0x7f020053
			public const int icon48 = 2130837587;
			
			// aapt resource value: 0x7f02000a
			public const int link = 2130837514;
			
			// aapt resource value: 0x7f020054
			public const int links48 = 2130837588;
			
			// aapt resource value: 0x7f02000b
			public const int map_charts = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int map_compass = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int map_connect = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int map_directto = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int map_disconnect = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int map_flightplans = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int map_hud = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int map_navaids = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int map_reload = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int map_toggle = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int map_weather = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int map_zoomin = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int map_zoomout = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int maptype_ak_wac = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int maptype_clean_lines = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int maptype_cloud_made = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int maptype_cuba_wac = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int maptype_fluoro_blue = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int maptype_google_clone = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int maptype_grey_lines = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int maptype_min_detail = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int maptype_night_vision = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int maptype_nz_aero = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int maptype_onc = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int maptype_pale_blue = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int maptype_pale_green = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int maptype_radar_scope = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int maptype_us_erh = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int maptype_us_erl = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int maptype_us_heli = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int maptype_us_sec = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int maptype_us_tac = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int maptype_us_wac = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int maptype_world_shaded = 2130837548;
			
			// aapt resource value: 0x7f020055
			public const int nearest_airplane = 2130837589;
			
			// aapt resource value: 0x7f020056
			public const int nearest_heli = 2130837590;
			
			// aapt resource value: 0x7f020057
			public const int nearest_sea = 2130837591;
			
			// aapt resource value: 0x7f020058
			public const int nzaero32x32 = 2130837592;
			
			// aapt resource value: 0x7f02002d
			public const int overlay_home = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int overlay_left = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int overlay_right = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int pdf_convert = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int pdf_navigate = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int picker_back = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int picker_file = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int picker_folder = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int plane0 = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int rose = 2130837558;
			
			// aapt resource value: 0x7f020059
			public const int sec32x32 = 2130837593;
			
			// aapt resource value: 0x7f020037
			public const int spinner = 2130837559;
			
			// aapt resource value: 0x7f020038
			public const int splash = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int tab_charts = 2130837561;
			
			// aapt resource value: 0x7f02005a
			public const int tab_charts_selector = 2130837594;
			
			// aapt resource value: 0x7f02003a
			public const int tab_help = 2130837562;
			
			// aapt resource value: 0x7f02005b
			public const int tab_help_selector = 2130837595;
			
			// aapt resource value: 0x7f02003b
			public const int tab_manuals = 2130837563;
			
			// aapt resource value: 0x7f02005c
			public const int tab_manuals_selector = 2130837596;
			
			// aapt resource value: 0x7f02003c
			public const int tab_map = 2130837564;
			
			// aapt resource value: 0x7f02005d
			public const int tab_map_selector = 2130837597;
			
			// aapt resource value: 0x7f02003d
			public const int tab_settings = 2130837565;
			
			// aapt resource value: 0x7f02005e
			public const int tab_settings_selector = 2130837598;
			
			// aapt resource value: 0x7f02003e
			public const int tab_weather = 2130837566;
			
			// aapt resource value: 0x7f02005f
			public const int tab_weather_selector = 2130837599;
			
			// aapt resource value: 0x7f020060
			public const int tac32x32 = 2130837600;
			
			// aapt resource value: 0x7f020061
			public const int updirectory48 = 2130837601;
			
			// aapt resource value: 0x7f020062
			public const int wac32x32 = 2130837602;
			
			// aapt resource value: 0x7f02003f
			public const int wxmanage = 2130837567;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
		
		public class Id
		{
			
			// aapt resource value: 0x7f0a0003
			public const int btnChartsHome = 2131361795;
			
			// aapt resource value: 0x7f0a0002
			public const int btnChartsLeft = 2131361794;
			
			// aapt resource value: 0x7f0a0004
			public const int btnChartsNavigate = 2131361796;
			
			// aapt resource value: 0x7f0a0005
			public const int btnChartsRight = 2131361797;
			
			// aapt resource value: 0x7f0a003a
			public const int btnConvertPdf = 2131361850;
			
			// aapt resource value: 0x7f0a001c
			public const int btnManualsHome = 2131361820;
			
			// aapt resource value: 0x7f0a001b
			public const int btnManualsLeft = 2131361819;
			
			// aapt resource value: 0x7f0a001d
			public const int btnManualsNavigate = 2131361821;
			
			// aapt resource value: 0x7f0a001e
			public const int btnManualsRight = 2131361822;
			
			// aapt resource value: 0x7f0a002d
			public const int btnMapCharts = 2131361837;
			
			// aapt resource value: 0x7f0a002b
			public const int btnMapCompass = 2131361835;
			
			// aapt resource value: 0x7f0a0025
			public const int btnMapConnect = 2131361829;
			
			// aapt resource value: 0x7f0a002f
			public const int btnMapDirectTo = 2131361839;
			
			// aapt resource value: 0x7f0a0026
			public const int btnMapDisconnect = 2131361830;
			
			// aapt resource value: 0x7f0a002c
			public const int btnMapFlightplans = 2131361836;
			
			// aapt resource value: 0x7f0a002a
			public const int btnMapHud = 2131361834;
			
			// aapt resource value: 0x7f0a002e
			public const int btnMapNavaids = 2131361838;
			
			// aapt resource value: 0x7f0a0029
			public const int btnMapReload = 2131361833;
			
			// aapt resource value: 0x7f0a0024
			public const int btnMapToggle = 2131361828;
			
			// aapt resource value: 0x7f0a0030
			public const int btnMapWeather = 2131361840;
			
			// aapt resource value: 0x7f0a0027
			public const int btnMapZoomIn = 2131361831;
			
			// aapt resource value: 0x7f0a0028
			public const int btnMapZoomOut = 2131361832;
			
			// aapt resource value: 0x7f0a0047
			public const int buttonConvertNow = 2131361863;
			
			// aapt resource value: 0x7f0a0048
			public const int buttonHome = 2131361864;
			
			// aapt resource value: 0x7f0a0049
			public const int buttonLeft = 2131361865;
			
			// aapt resource value: 0x7f0a004a
			public const int buttonNavigate = 2131361866;
			
			// aapt resource value: 0x7f0a004b
			public const int buttonRight = 2131361867;
			
			// aapt resource value: 0x7f0a004c
			public const int chtype_fullDescription = 2131361868;
			
			// aapt resource value: 0x7f0a004d
			public const int chtype_image = 2131361869;
			
			// aapt resource value: 0x7f0a004e
			public const int chtype_shortDescription = 2131361870;
			
			// aapt resource value: 0x7f0a004f
			public const int chtype_val = 2131361871;
			
			// aapt resource value: 0x7f0a0050
			public const int description = 2131361872;
			
			// aapt resource value: 0x7f0a0051
			public const int detail = 2131361873;
			
			// aapt resource value: 0x7f0a0052
			public const int directto_airportdescription = 2131361874;
			
			// aapt resource value: 0x7f0a0053
			public const int directto_airporticao = 2131361875;
			
			// aapt resource value: 0x7f0a0054
			public const int directto_airportstuff = 2131361876;
			
			// aapt resource value: 0x7f0a0055
			public const int directto_image = 2131361877;
			
			// aapt resource value: 0x7f0a0056
			public const int fp_filename = 2131361878;
			
			// aapt resource value: 0x7f0a0057
			public const int fp_image = 2131361879;
			
			// aapt resource value: 0x7f0a0058
			public const int fp_raw = 2131361880;
			
			// aapt resource value: 0x7f0a0059
			public const int fp_type = 2131361881;
			
			// aapt resource value: 0x7f0a005a
			public const int icon = 2131361882;
			
			// aapt resource value: 0x7f0a005b
			public const int icon1 = 2131361883;
			
			// aapt resource value: 0x7f0a005c
			public const int ImageViewSpinner = 2131361884;
			
			// aapt resource value: 0x7f0a0023
			public const int imgAircraft = 2131361827;
			
			// aapt resource value: 0x7f0a0006
			public const int imgChartTypeIcon = 2131361798;
			
			// aapt resource value: 0x7f0a0022
			public const int imgCompass = 2131361826;
			
			// aapt resource value: 0x7f0a000a
			public const int imgDirectToIcon = 2131361802;
			
			// aapt resource value: 0x7f0a000f
			public const int imgFileOrFolder = 2131361807;
			
			// aapt resource value: 0x7f0a0013
			public const int imgFlightplanIcon = 2131361811;
			
			// aapt resource value: 0x7f0a0036
			public const int imgPdfConverter = 2131361846;
			
			// aapt resource value: 0x7f0a003e
			public const int imgPdfSpinner = 2131361854;
			
			// aapt resource value: 0x7f0a003f
			public const int imgThumbnailLeft = 2131361855;
			
			// aapt resource value: 0x7f0a0041
			public const int imgThumbnailRight = 2131361857;
			
			// aapt resource value: 0x7f0a0043
			public const int imgWXLinks = 2131361859;
			
			// aapt resource value: 0x7f0a005d
			public const int label = 2131361885;
			
			// aapt resource value: 0x7f0a0000
			public const int layoutCharts = 2131361792;
			
			// aapt resource value: 0x7f0a0017
			public const int layoutHelp = 2131361815;
			
			// aapt resource value: 0x7f0a0019
			public const int layoutManuals = 2131361817;
			
			// aapt resource value: 0x7f0a001f
			public const int layoutMap = 2131361823;
			
			// aapt resource value: 0x7f0a0035
			public const int layoutPdfConverter = 2131361845;
			
			// aapt resource value: 0x7f0a005e
			public const int name = 2131361886;
			
			// aapt resource value: 0x7f0a005f
			public const int path = 2131361887;
			
			// aapt resource value: 0x7f0a0060
			public const int pdf_navigator_leftimage = 2131361888;
			
			// aapt resource value: 0x7f0a0061
			public const int pdf_navigator_lefttext = 2131361889;
			
			// aapt resource value: 0x7f0a0062
			public const int pdf_navigator_rightimage = 2131361890;
			
			// aapt resource value: 0x7f0a0063
			public const int pdf_navigator_righttext = 2131361891;
			
			// aapt resource value: 0x7f0a0064
			public const int rawfilename = 2131361892;
			
			// aapt resource value: 0x7f0a0065
			public const int textProgress = 2131361893;
			
			// aapt resource value: 0x7f0a0021
			public const int textviewPlaceholder = 2131361825;
			
			// aapt resource value: 0x7f0a0066
			public const int title = 2131361894;
			
			// aapt resource value: 0x7f0a0010
			public const int txtBaseFilename = 2131361808;
			
			// aapt resource value: 0x7f0a0008
			public const int txtChartTypeDescription = 2131361800;
			
			// aapt resource value: 0x7f0a0007
			public const int txtChartTypeHeader = 2131361799;
			
			// aapt resource value: 0x7f0a0009
			public const int txtChartTypeJavascript = 2131361801;
			
			// aapt resource value: 0x7f0a000d
			public const int txtDirectToDetail = 2131361805;
			
			// aapt resource value: 0x7f0a000b
			public const int txtDirectToIcao = 2131361803;
			
			// aapt resource value: 0x7f0a000c
			public const int txtDirectToName = 2131361804;
			
			// aapt resource value: 0x7f0a0011
			public const int txtFileType = 2131361809;
			
			// aapt resource value: 0x7f0a000e
			public const int txtFiller1 = 2131361806;
			
			// aapt resource value: 0x7f0a0016
			public const int txtFlightplanFilename = 2131361814;
			
			// aapt resource value: 0x7f0a0014
			public const int txtFlightplanHeader = 2131361812;
			
			// aapt resource value: 0x7f0a0012
			public const int txtFullFilename = 2131361810;
			
			// aapt resource value: 0x7f0a0031
			public const int txtHud = 2131361841;
			
			// aapt resource value: 0x7f0a0033
			public const int txtHudCenter = 2131361843;
			
			// aapt resource value: 0x7f0a0032
			public const int txtHudLeft = 2131361842;
			
			// aapt resource value: 0x7f0a0034
			public const int txtHudRight = 2131361844;
			
			// aapt resource value: 0x7f0a0015
			public const int txtMapFlightplanDescription = 2131361813;
			
			// aapt resource value: 0x7f0a0040
			public const int txtPageNumberLeft = 2131361856;
			
			// aapt resource value: 0x7f0a0042
			public const int txtPageNumberRight = 2131361858;
			
			// aapt resource value: 0x7f0a0037
			public const int txtPdfConverter1 = 2131361847;
			
			// aapt resource value: 0x7f0a0038
			public const int txtPdfConverter2 = 2131361848;
			
			// aapt resource value: 0x7f0a0039
			public const int txtPdfConverter3 = 2131361849;
			
			// aapt resource value: 0x7f0a003c
			public const int txtPdfConverter4 = 2131361852;
			
			// aapt resource value: 0x7f0a003d
			public const int txtPdfConverterFiller = 2131361853;
			
			// aapt resource value: 0x7f0a003b
			public const int txtPdfConverterStatus = 2131361851;
			
			// aapt resource value: 0x7f0a0045
			public const int txtWXLinkURL = 2131361861;
			
			// aapt resource value: 0x7f0a0044
			public const int txtWXLinksHeader = 2131361860;
			
			// aapt resource value: 0x7f0a0046
			public const int txtWXMenuHeader = 2131361862;
			
			// aapt resource value: 0x7f0a0067
			public const int webviewBackgroundFrame = 2131361895;
			
			// aapt resource value: 0x7f0a0001
			public const int webviewChartsPlaceholder = 2131361793;
			
			// aapt resource value: 0x7f0a0018
			public const int webviewHelpPlaceholder = 2131361816;
			
			// aapt resource value: 0x7f0a001a
			public const int webviewManualsPlaceholder = 2131361818;
			
			// aapt resource value: 0x7f0a0020
			public const int webviewMapPlaceholder = 2131361824;
			
			// aapt resource value: 0x7f0a0068
			public const int webviewPlaceholder = 2131361896;
			
			// aapt resource value: 0x7f0a0069
			public const int wxitem_description = 2131361897;
			
			// aapt resource value: 0x7f0a006a
			public const int wxitem_url = 2131361898;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public class Integer
		{
			
			// aapt resource value: 0x7f060022
			public const int CHARTS_ACTIVITY_FILEPICKER = 2131099682;
			
			// aapt resource value: 0x7f06000f
			public const int charts_activity_result = 2131099663;
			
			// aapt resource value: 0x7f060007
			public const int directto_activity_result = 2131099655;
			
			// aapt resource value: 0x7f06000a
			public const int filepicker_activity_result_charts = 2131099658;
			
			// aapt resource value: 0x7f06000b
			public const int filepicker_activity_result_manuals = 2131099659;
			
			// aapt resource value: 0x7f06000c
			public const int filepicker_activity_result_wxlinks = 2131099660;
			
			// aapt resource value: 0x7f060014
			public const int flightplan_type_enabled = 2131099668;
			
			// aapt resource value: 0x7f060013
			public const int flightplan_type_unknown = 2131099667;
			
			// aapt resource value: 0x7f060023
			public const int FLIGHTPLAN_TYPE_UNKNOWN_KEY = 2131099683;
			
			// aapt resource value: 0x7f060004
			public const int http_timeout = 2131099652;
			
			// aapt resource value: 0x7f060024
			public const int httprequestreadwritetimeout = 2131099684;
			
			// aapt resource value: 0x7f060009
			public const int listwaypoints_activity_result = 2131099657;
			
			// aapt resource value: 0x7f060008
			public const int loadflightplan_activity_result = 2131099656;
			
			// aapt resource value: 0x7f060025
			public const int MANUALS_ACTIVITY_FILEPICKER = 2131099685;
			
			// aapt resource value: 0x7f060001
			public const int map_buttons_alpha = 2131099649;
			
			// aapt resource value: 0x7f06001d
			public const int maptype_cleanlines_id = 2131099677;
			
			// aapt resource value: 0x7f06001f
			public const int maptype_fluoroblue_id = 2131099679;
			
			// aapt resource value: 0x7f060015
			public const int maptype_googleclone_id = 2131099669;
			
			// aapt resource value: 0x7f06001e
			public const int maptype_greylines_id = 2131099678;
			
			// aapt resource value: 0x7f060021
			public const int maptype_mapquest_id = 2131099681;
			
			// aapt resource value: 0x7f06001c
			public const int maptype_minimal_id = 2131099676;
			
			// aapt resource value: 0x7f060019
			public const int maptype_night_id = 2131099673;
			
			// aapt resource value: 0x7f060017
			public const int maptype_olddefault_id = 2131099671;
			
			// aapt resource value: 0x7f060016
			public const int maptype_olddefault_idx = 2131099670;
			
			// aapt resource value: 0x7f06001b
			public const int maptype_paleblue_id = 2131099675;
			
			// aapt resource value: 0x7f060018
			public const int maptype_pastelgreen_id = 2131099672;
			
			// aapt resource value: 0x7f06001a
			public const int maptype_radar_id = 2131099674;
			
			// aapt resource value: 0x7f060020
			public const int maptype_shadedterrain_id = 2131099680;
			
			// aapt resource value: 0x7f060005
			public const int navaids_activity_result = 2131099653;
			
			// aapt resource value: 0x7f060026
			public const int OPENMULTIPLEFILES_REQUEST_CODE = 2131099686;
			
			// aapt resource value: 0x7f060000
			public const int overlay_buttons_alpha = 2131099648;
			
			// aapt resource value: 0x7f060027
			public const int PDF_NAVIGTAOR_REQUEST = 2131099687;
			
			// aapt resource value: 0x7f06000d
			public const int pdfconverter_activity_result = 2131099661;
			
			// aapt resource value: 0x7f06000e
			public const int pdfnavigator_activity_result = 2131099662;
			
			// aapt resource value: 0x7f060028
			public const int responseTimeoutMilliseconds = 2131099688;
			
			// aapt resource value: 0x7f060002
			public const int spinner_alpha = 2131099650;
			
			// aapt resource value: 0x7f060029
			public const int startChartDir = 2131099689;
			
			// aapt resource value: 0x7f06002a
			public const int startConvertPdf = 2131099690;
			
			// aapt resource value: 0x7f06002b
			public const int startCropPdf = 2131099691;
			
			// aapt resource value: 0x7f06002c
			public const int startManualDir = 2131099692;
			
			// aapt resource value: 0x7f060003
			public const int toggle_buttons_transparency = 2131099651;
			
			// aapt resource value: 0x7f06002d
			public const int transparency = 2131099693;
			
			// aapt resource value: 0x7f060006
			public const int weather_activity_result = 2131099654;
			
			// aapt resource value: 0x7f06002e
			public const int WEBREQUEST_READ_TIMEOUT = 2131099694;
			
			// aapt resource value: 0x7f060012
			public const int wxcustomlinks_activity_result = 2131099666;
			
			// aapt resource value: 0x7f060011
			public const int wxdefaultlinks_activity_result = 2131099665;
			
			// aapt resource value: 0x7f06002f
			public const int WXFILE_PICKER_ACTIVITY = 2131099695;
			
			// aapt resource value: 0x7f060030
			public const int WXFILEPICKER_REQUEST_CODE = 2131099696;
			
			// aapt resource value: 0x7f060010
			public const int wxmenu_activity_result = 2131099664;
			
			// aapt resource value: 0x7f060031
			public const int WXMENU_REQUEST_CODE = 2131099697;
			
			static Integer()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer()
			{
			}
		}
		
		public class Layout
		{
			
			// aapt resource value: 0x7f030000
			public const int Charts = 2130903040;
			
			// aapt resource value: 0x7f030010
			public const int ChartsLayout = 2130903056;
			
			// aapt resource value: 0x7f030001
			public const int ChartTypes = 2130903041;
			
			// aapt resource value: 0x7f030011
			public const int chartTypes_item = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int Converter = 2130903058;
			
			// aapt resource value: 0x7f030002
			public const int DirectTo = 2130903042;
			
			// aapt resource value: 0x7f030013
			public const int directto_item = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int filelist_row = 2130903060;
			
			// aapt resource value: 0x7f030003
			public const int FilePicker = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int Flightplans = 2130903044;
			
			// aapt resource value: 0x7f030015
			public const int flightplans_item = 2130903061;
			
			// aapt resource value: 0x7f030005
			public const int Help = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int Main = 2130903046;
			
			// aapt resource value: 0x7f030016
			public const int MainLayout = 2130903062;
			
			// aapt resource value: 0x7f030007
			public const int Manuals = 2130903047;
			
			// aapt resource value: 0x7f030017
			public const int ManualsLayout = 2130903063;
			
			// aapt resource value: 0x7f030008
			public const int Map = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int Navaids = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int PDFConverter = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int PDFNavigator = 2130903051;
			
			// aapt resource value: 0x7f030018
			public const int pdfNavigatorDetails = 2130903064;
			
			// aapt resource value: 0x7f03000c
			public const int Settings = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int Weather = 2130903053;
			
			// aapt resource value: 0x7f030019
			public const int WXFileOrFolderAdapter = 2130903065;
			
			// aapt resource value: 0x7f03000e
			public const int WXLinks = 2130903054;
			
			// aapt resource value: 0x7f03001a
			public const int wxLinksDetails = 2130903066;
			
			// aapt resource value: 0x7f03000f
			public const int WXMenu = 2130903055;
			
			// aapt resource value: 0x7f03001b
			public const int WXMenuAdapter = 2130903067;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public class String
		{
			
			// aapt resource value: 0x7f050000
			public const int ApplicationName = 2131034112;
			
			// aapt resource value: 0x7f05004b
			public const int airport_search_favourite = 2131034187;
			
			// aapt resource value: 0x7f05004a
			public const int airport_search_instructions = 2131034186;
			
			// aapt resource value: 0x7f050049
			public const int airport_search_title = 2131034185;
			
			// aapt resource value: 0x7f050023
			public const int aptfind_android = 2131034147;
			
			// aapt resource value: 0x7f050021
			public const int aptfind_hide = 2131034145;
			
			// aapt resource value: 0x7f050020
			public const int aptfind_show = 2131034144;
			
			// aapt resource value: 0x7f050022
			public const int aptfind_toggle = 2131034146;
			
			// aapt resource value: 0x7f05004e
			public const int areyousure = 2131034190;
			
			// aapt resource value: 0x7f05005c
			public const int asset_wxlinks = 2131034204;
			
			// aapt resource value: 0x7f0501aa
			public const int bundleKeyWXLinks = 2131034538;
			
			// aapt resource value: 0x7f0501ab
			public const int button_ok = 2131034539;
			
			// aapt resource value: 0x7f0501ac
			public const int cache_size_summary = 2131034540;
			
			// aapt resource value: 0x7f050035
			public const int cancel = 2131034165;
			
			// aapt resource value: 0x7f0501ad
			public const int chart_charts_AKSEC = 2131034541;
			
			// aapt resource value: 0x7f0501ae
			public const int chart_charts_AKSEC_full = 2131034542;
			
			// aapt resource value: 0x7f0501af
			public const int chart_charts_AKSEC_val = 2131034543;
			
			// aapt resource value: 0x7f0501b0
			public const int chart_charts_AKWAC = 2131034544;
			
			// aapt resource value: 0x7f0501b1
			public const int chart_charts_AKWAC_full = 2131034545;
			
			// aapt resource value: 0x7f0501b2
			public const int chart_charts_AKWAC_val = 2131034546;
			
			// aapt resource value: 0x7f0501b3
			public const int chart_charts_AUONC = 2131034547;
			
			// aapt resource value: 0x7f0501b4
			public const int chart_charts_AUONC_full = 2131034548;
			
			// aapt resource value: 0x7f0501b5
			public const int chart_charts_AUONC_val = 2131034549;
			
			// aapt resource value: 0x7f0501b6
			public const int chart_charts_CAONC = 2131034550;
			
			// aapt resource value: 0x7f0501b7
			public const int chart_charts_CAONC_full = 2131034551;
			
			// aapt resource value: 0x7f0501b8
			public const int chart_charts_CAONC_val = 2131034552;
			
			// aapt resource value: 0x7f0501b9
			public const int chart_charts_CUWAC = 2131034553;
			
			// aapt resource value: 0x7f0501ba
			public const int chart_charts_CUWAC_full = 2131034554;
			
			// aapt resource value: 0x7f0501bb
			public const int chart_charts_CUWAC_val = 2131034555;
			
			// aapt resource value: 0x7f0501bc
			public const int chart_charts_EUONC = 2131034556;
			
			// aapt resource value: 0x7f0501bd
			public const int chart_charts_EUONC_full = 2131034557;
			
			// aapt resource value: 0x7f0501be
			public const int chart_charts_EUONC_val = 2131034558;
			
			// aapt resource value: 0x7f0501bf
			public const int chart_charts_NZAERO = 2131034559;
			
			// aapt resource value: 0x7f0501c0
			public const int chart_charts_NZAERO_full = 2131034560;
			
			// aapt resource value: 0x7f0501c1
			public const int chart_charts_NZAERO_val = 2131034561;
			
			// aapt resource value: 0x7f0501c2
			public const int chart_charts_SAONC = 2131034562;
			
			// aapt resource value: 0x7f0501c3
			public const int chart_charts_SAONC_full = 2131034563;
			
			// aapt resource value: 0x7f0501c4
			public const int chart_charts_SAONC_val = 2131034564;
			
			// aapt resource value: 0x7f0501c5
			public const int chart_charts_US_TAC_val = 2131034565;
			
			// aapt resource value: 0x7f0501c6
			public const int chart_charts_USERH = 2131034566;
			
			// aapt resource value: 0x7f0501c7
			public const int chart_charts_USERH_full = 2131034567;
			
			// aapt resource value: 0x7f0501c8
			public const int chart_charts_USERH_val = 2131034568;
			
			// aapt resource value: 0x7f0501c9
			public const int chart_charts_USERL = 2131034569;
			
			// aapt resource value: 0x7f0501ca
			public const int chart_charts_USERL_full = 2131034570;
			
			// aapt resource value: 0x7f0501cb
			public const int chart_charts_USERL_val = 2131034571;
			
			// aapt resource value: 0x7f0501cc
			public const int chart_charts_USHELI = 2131034572;
			
			// aapt resource value: 0x7f0501cd
			public const int chart_charts_USHELI_full = 2131034573;
			
			// aapt resource value: 0x7f0501ce
			public const int chart_charts_USHELI_val = 2131034574;
			
			// aapt resource value: 0x7f0501cf
			public const int chart_charts_USSEC = 2131034575;
			
			// aapt resource value: 0x7f0501d0
			public const int chart_charts_USSEC_full = 2131034576;
			
			// aapt resource value: 0x7f0501d1
			public const int chart_charts_USSEC_val = 2131034577;
			
			// aapt resource value: 0x7f0501d2
			public const int chart_charts_USTAC = 2131034578;
			
			// aapt resource value: 0x7f0501d3
			public const int chart_charts_USTAC_full = 2131034579;
			
			// aapt resource value: 0x7f0501d4
			public const int chart_charts_USWAC = 2131034580;
			
			// aapt resource value: 0x7f0501d5
			public const int chart_charts_USWAC_full = 2131034581;
			
			// aapt resource value: 0x7f0501d6
			public const int chart_charts_USWAC_val = 2131034582;
			
			// aapt resource value: 0x7f0501d7
			public const int chart_tiles_charts = 2131034583;
			
			// aapt resource value: 0x7f0501d8
			public const int chart_tiles_charts_desc = 2131034584;
			
			// aapt resource value: 0x7f0501d9
			public const int chart_tiles_charts_val = 2131034585;
			
			// aapt resource value: 0x7f05003d
			public const int chartname = 2131034173;
			
			// aapt resource value: 0x7f0501da
			public const int chartsfolder = 2131034586;
			
			// aapt resource value: 0x7f0501db
			public const int chartsfolderdefaultvalue = 2131034587;
			
			// aapt resource value: 0x7f05012c
			public const int charttype_aksec1 = 2131034412;
			
			// aapt resource value: 0x7f05012d
			public const int charttype_aksec2 = 2131034413;
			
			// aapt resource value: 0x7f05012e
			public const int charttype_aksec_js = 2131034414;
			
			// aapt resource value: 0x7f050129
			public const int charttype_akwac1 = 2131034409;
			
			// aapt resource value: 0x7f05012a
			public const int charttype_akwac2 = 2131034410;
			
			// aapt resource value: 0x7f05012b
			public const int charttype_akwac_js = 2131034411;
			
			// aapt resource value: 0x7f050135
			public const int charttype_auonc1 = 2131034421;
			
			// aapt resource value: 0x7f050136
			public const int charttype_auonc2 = 2131034422;
			
			// aapt resource value: 0x7f050137
			public const int charttype_auonc_js = 2131034423;
			
			// aapt resource value: 0x7f05013e
			public const int charttype_caonc1 = 2131034430;
			
			// aapt resource value: 0x7f05013f
			public const int charttype_caonc2 = 2131034431;
			
			// aapt resource value: 0x7f050140
			public const int charttype_caonc_js = 2131034432;
			
			// aapt resource value: 0x7f050114
			public const int charttype_clear1 = 2131034388;
			
			// aapt resource value: 0x7f050115
			public const int charttype_clear2 = 2131034389;
			
			// aapt resource value: 0x7f050116
			public const int charttype_clear_js = 2131034390;
			
			// aapt resource value: 0x7f05012f
			public const int charttype_cuwac1 = 2131034415;
			
			// aapt resource value: 0x7f050130
			public const int charttype_cuwac2 = 2131034416;
			
			// aapt resource value: 0x7f050131
			public const int charttype_cuwac_js = 2131034417;
			
			// aapt resource value: 0x7f05013b
			public const int charttype_euonc1 = 2131034427;
			
			// aapt resource value: 0x7f05013c
			public const int charttype_euonc2 = 2131034428;
			
			// aapt resource value: 0x7f05013d
			public const int charttype_euonc_js = 2131034429;
			
			// aapt resource value: 0x7f050132
			public const int charttype_nzaero1 = 2131034418;
			
			// aapt resource value: 0x7f050133
			public const int charttype_nzaero2 = 2131034419;
			
			// aapt resource value: 0x7f050134
			public const int charttype_nzaero_js = 2131034420;
			
			// aapt resource value: 0x7f050138
			public const int charttype_saonc1 = 2131034424;
			
			// aapt resource value: 0x7f050139
			public const int charttype_saonc2 = 2131034425;
			
			// aapt resource value: 0x7f05013a
			public const int charttype_saonc_js = 2131034426;
			
			// aapt resource value: 0x7f050123
			public const int charttype_userh1 = 2131034403;
			
			// aapt resource value: 0x7f050124
			public const int charttype_userh2 = 2131034404;
			
			// aapt resource value: 0x7f050125
			public const int charttype_userh_js = 2131034405;
			
			// aapt resource value: 0x7f050120
			public const int charttype_userl1 = 2131034400;
			
			// aapt resource value: 0x7f050121
			public const int charttype_userl2 = 2131034401;
			
			// aapt resource value: 0x7f050122
			public const int charttype_userl_js = 2131034402;
			
			// aapt resource value: 0x7f050126
			public const int charttype_usheli1 = 2131034406;
			
			// aapt resource value: 0x7f050127
			public const int charttype_usheli2 = 2131034407;
			
			// aapt resource value: 0x7f050128
			public const int charttype_usheli_js = 2131034408;
			
			// aapt resource value: 0x7f05011d
			public const int charttype_ussec1 = 2131034397;
			
			// aapt resource value: 0x7f05011e
			public const int charttype_ussec2 = 2131034398;
			
			// aapt resource value: 0x7f05011f
			public const int charttype_ussec_js = 2131034399;
			
			// aapt resource value: 0x7f05011a
			public const int charttype_ustac1 = 2131034394;
			
			// aapt resource value: 0x7f05011b
			public const int charttype_ustac2 = 2131034395;
			
			// aapt resource value: 0x7f05011c
			public const int charttype_ustac_js = 2131034396;
			
			// aapt resource value: 0x7f050117
			public const int charttype_uswac1 = 2131034391;
			
			// aapt resource value: 0x7f050118
			public const int charttype_uswac2 = 2131034392;
			
			// aapt resource value: 0x7f050119
			public const int charttype_uswac_js = 2131034393;
			
			// aapt resource value: 0x7f050053
			public const int check_sdcard = 2131034195;
			
			// aapt resource value: 0x7f0501dc
			public const int clear_directto_line = 2131034588;
			
			// aapt resource value: 0x7f050010
			public const int clear_flightplan = 2131034128;
			
			// aapt resource value: 0x7f050011
			public const int clear_wpticons = 2131034129;
			
			// aapt resource value: 0x7f0501dd
			public const int clearFlightplanCacheSuccessful = 2131034589;
			
			// aapt resource value: 0x7f050055
			public const int clearwx = 2131034197;
			
			// aapt resource value: 0x7f05004c
			public const int cloudmade_leaflet = 2131034188;
			
			// aapt resource value: 0x7f0501de
			public const int confirm_exit_message = 2131034590;
			
			// aapt resource value: 0x7f0501df
			public const int confirm_exit_title = 2131034591;
			
			// aapt resource value: 0x7f0501e0
			public const int connection_error = 2131034592;
			
			// aapt resource value: 0x7f0501e1
			public const int convertedPdfCacheCleared = 2131034593;
			
			// aapt resource value: 0x7f0501e2
			public const int convertedpdfsfolder = 2131034594;
			
			// aapt resource value: 0x7f0501e3
			public const int convertedpdfsfolderdefaultvalue = 2131034595;
			
			// aapt resource value: 0x7f050033
			public const int delete = 2131034163;
			
			// aapt resource value: 0x7f05005e
			public const int doc_cache_cleared = 2131034206;
			
			// aapt resource value: 0x7f050059
			public const int document_detail = 2131034201;
			
			// aapt resource value: 0x7f05003b
			public const int download_map_data = 2131034171;
			
			// aapt resource value: 0x7f0501e4
			public const int downloading_pdf_image = 2131034596;
			
			// aapt resource value: 0x7f0501e5
			public const int downloading_pdf_images = 2131034597;
			
			// aapt resource value: 0x7f0501e6
			public const int DownloadPdfImagePage = 2131034598;
			
			// aapt resource value: 0x7f0501e7
			public const int draw_aircraft = 2131034599;
			
			// aapt resource value: 0x7f05000f
			public const int draw_directto_line = 2131034127;
			
			// aapt resource value: 0x7f050024
			public const int draw_flightplan_from_array = 2131034148;
			
			// aapt resource value: 0x7f050025
			public const int draw_flightplan_from_array_and_zoom = 2131034149;
			
			// aapt resource value: 0x7f0501e8
			public const int efbAutoRegSuccessPage = 2131034600;
			
			// aapt resource value: 0x7f0501e9
			public const int efbAutoRegSuccessPageParam = 2131034601;
			
			// aapt resource value: 0x7f0501ea
			public const int efbAutoRegSuccessPageParam2 = 2131034602;
			
			// aapt resource value: 0x7f0501eb
			public const int efbAutoRegSuccessPageParam3 = 2131034603;
			
			// aapt resource value: 0x7f0501ec
			public const int efbAutoRegSuccessPageParam4 = 2131034604;
			
			// aapt resource value: 0x7f0501ed
			public const int efbFSMobileURL = 2131034605;
			
			// aapt resource value: 0x7f0501ee
			public const int entitlements_charts_showaksec = 2131034606;
			
			// aapt resource value: 0x7f0501ef
			public const int entitlements_charts_showakwac = 2131034607;
			
			// aapt resource value: 0x7f0501f0
			public const int entitlements_charts_showauonc = 2131034608;
			
			// aapt resource value: 0x7f0501f1
			public const int entitlements_charts_showcaonc = 2131034609;
			
			// aapt resource value: 0x7f0501f2
			public const int entitlements_charts_showeuonc = 2131034610;
			
			// aapt resource value: 0x7f0501f3
			public const int entitlements_charts_shownzaero = 2131034611;
			
			// aapt resource value: 0x7f0501f4
			public const int entitlements_charts_showsaonc = 2131034612;
			
			// aapt resource value: 0x7f0501f5
			public const int entitlements_charts_showuserh = 2131034613;
			
			// aapt resource value: 0x7f0501f6
			public const int entitlements_charts_showuserl = 2131034614;
			
			// aapt resource value: 0x7f0501f7
			public const int entitlements_charts_showusheli = 2131034615;
			
			// aapt resource value: 0x7f0501f8
			public const int entitlements_charts_showussec = 2131034616;
			
			// aapt resource value: 0x7f0501f9
			public const int entitlements_charts_showustac = 2131034617;
			
			// aapt resource value: 0x7f0501fa
			public const int entitlements_charts_showuswac = 2131034618;
			
			// aapt resource value: 0x7f0501fb
			public const int entitlements_navaidregistered = 2131034619;
			
			// aapt resource value: 0x7f0501fc
			public const int errmsg_can_not_convert = 2131034620;
			
			// aapt resource value: 0x7f0501fd
			public const int errmsg_client_disconnected = 2131034621;
			
			// aapt resource value: 0x7f0501fe
			public const int errmsg_pdf_download_title = 2131034622;
			
			// aapt resource value: 0x7f0501ff
			public const int errmsg_user_cancelled = 2131034623;
			
			// aapt resource value: 0x7f050054
			public const int exitefbhd = 2131034196;
			
			// aapt resource value: 0x7f050200
			public const int extrasloadcloudlayer = 2131034624;
			
			// aapt resource value: 0x7f050201
			public const int filearrowparent_name = 2131034625;
			
			// aapt resource value: 0x7f050202
			public const int filearrowparent_type = 2131034626;
			
			// aapt resource value: 0x7f050203
			public const int filefile_type = 2131034627;
			
			// aapt resource value: 0x7f050204
			public const int filefolder_type = 2131034628;
			
			// aapt resource value: 0x7f050205
			public const int filename_chartscachetypes = 2131034629;
			
			// aapt resource value: 0x7f050206
			public const int filename_flightplancache = 2131034630;
			
			// aapt resource value: 0x7f050207
			public const int filename_flightplantypes = 2131034631;
			
			// aapt resource value: 0x7f050208
			public const int filename_flightplantypesimg = 2131034632;
			
			// aapt resource value: 0x7f050097
			public const int flightplan_checking_flightplans = 2131034263;
			
			// aapt resource value: 0x7f050209
			public const int FLIGHTPLAN_CLASSIFIER = 2131034633;
			
			// aapt resource value: 0x7f05009b
			public const int flightplan_delete_flightplan = 2131034267;
			
			// aapt resource value: 0x7f05009c
			public const int flightplan_delete_waypoint = 2131034268;
			
			// aapt resource value: 0x7f050052
			public const int flightplan_error_save = 2131034194;
			
			// aapt resource value: 0x7f0500a5
			public const int flightplan_function_convertfromraw = 2131034277;
			
			// aapt resource value: 0x7f0500a6
			public const int flightplan_function_converttoraw = 2131034278;
			
			// aapt resource value: 0x7f0500a4
			public const int flightplan_function_iconforplan = 2131034276;
			
			// aapt resource value: 0x7f0500a3
			public const int flightplan_function_plantypefromplan = 2131034275;
			
			// aapt resource value: 0x7f0500a2
			public const int flightplan_function_plantypes = 2131034274;
			
			// aapt resource value: 0x7f050099
			public const int flightplan_getting_formats = 2131034265;
			
			// aapt resource value: 0x7f0500a1
			public const int flightplan_iconprefix = 2131034273;
			
			// aapt resource value: 0x7f05020a
			public const int FLIGHTPLAN_ICONS_MESSAGE = 2131034634;
			
			// aapt resource value: 0x7f05020b
			public const int FLIGHTPLAN_ICONS_TITLE = 2131034635;
			
			// aapt resource value: 0x7f050098
			public const int flightplan_loading_flightplan = 2131034264;
			
			// aapt resource value: 0x7f05008d
			public const int flightplan_plantypes = 2131034253;
			
			// aapt resource value: 0x7f050096
			public const int flightplan_prompt = 2131034262;
			
			// aapt resource value: 0x7f05009a
			public const int flightplan_save_flightplan = 2131034266;
			
			// aapt resource value: 0x7f05009d
			public const int flightplan_save_instructions = 2131034269;
			
			// aapt resource value: 0x7f05009e
			public const int flightplan_saved = 2131034270;
			
			// aapt resource value: 0x7f050095
			public const int flightplan_type_unknown = 2131034261;
			
			// aapt resource value: 0x7f05020c
			public const int FLIGHTPLAN_TYPE_UNKNOWN = 2131034636;
			
			// aapt resource value: 0x7f05020d
			public const int FLIGHTPLAN_TYPES = 2131034637;
			
			// aapt resource value: 0x7f0500a0
			public const int flightplan_types_cache = 2131034272;
			
			// aapt resource value: 0x7f05009f
			public const int flightplan_types_filename = 2131034271;
			
			// aapt resource value: 0x7f05008e
			public const int flightplan_wpttype_apt = 2131034254;
			
			// aapt resource value: 0x7f050091
			public const int flightplan_wpttype_fix = 2131034257;
			
			// aapt resource value: 0x7f050092
			public const int flightplan_wpttype_gps = 2131034258;
			
			// aapt resource value: 0x7f05008f
			public const int flightplan_wpttype_ndb = 2131034255;
			
			// aapt resource value: 0x7f050094
			public const int flightplan_wpttype_unknown = 2131034260;
			
			// aapt resource value: 0x7f050093
			public const int flightplan_wpttype_usr = 2131034259;
			
			// aapt resource value: 0x7f050090
			public const int flightplan_wpttype_vor = 2131034256;
			
			// aapt resource value: 0x7f050051
			public const int flightplans_folder_created = 2131034193;
			
			// aapt resource value: 0x7f05020e
			public const int flightplans_pleasewait = 2131034638;
			
			// aapt resource value: 0x7f05020f
			public const int flightplans_unknown_type = 2131034639;
			
			// aapt resource value: 0x7f050210
			public const int flightplansfolder = 2131034640;
			
			// aapt resource value: 0x7f050211
			public const int flightplansfolderdefaultvalue = 2131034641;
			
			// aapt resource value: 0x7f050058
			public const int folder = 2131034200;
			
			// aapt resource value: 0x7f050057
			public const int folder_current = 2131034199;
			
			// aapt resource value: 0x7f050056
			public const int folder_parent = 2131034198;
			
			// aapt resource value: 0x7f050212
			public const int forceconvert = 2131034642;
			
			// aapt resource value: 0x7f05005f
			public const int fplan_cache_cleared = 2131034207;
			
			// aapt resource value: 0x7f050213
			public const int generic_no = 2131034643;
			
			// aapt resource value: 0x7f050214
			public const int generic_yes = 2131034644;
			
			// aapt resource value: 0x7f05000d
			public const int get_center_latlon = 2131034125;
			
			// aapt resource value: 0x7f05000e
			public const int get_magvar = 2131034126;
			
			// aapt resource value: 0x7f050016
			public const int get_mapstate_data = 2131034134;
			
			// aapt resource value: 0x7f050215
			public const int hide_aircraft = 2131034645;
			
			// aapt resource value: 0x7f05003a
			public const int http_content_texthtml = 2131034170;
			
			// aapt resource value: 0x7f050039
			public const int http_content_urlencoded = 2131034169;
			
			// aapt resource value: 0x7f050038
			public const int http_get = 2131034168;
			
			// aapt resource value: 0x7f050037
			public const int http_post = 2131034167;
			
			// aapt resource value: 0x7f050216
			public const int httpcontenttype = 2131034646;
			
			// aapt resource value: 0x7f050217
			public const int httpgetrequest = 2131034647;
			
			// aapt resource value: 0x7f050218
			public const int httppostrequest = 2131034648;
			
			// aapt resource value: 0x7f050219
			public const int httpWebRequestContentType = 2131034649;
			
			// aapt resource value: 0x7f05021a
			public const int httpWebRequestGetMethod = 2131034650;
			
			// aapt resource value: 0x7f05021b
			public const int hud_empty = 2131034651;
			
			// aapt resource value: 0x7f05021c
			public const int hud_format = 2131034652;
			
			// aapt resource value: 0x7f05004d
			public const int icaonotfound = 2131034189;
			
			// aapt resource value: 0x7f050008
			public const int json_cloudUrl = 2131034120;
			
			// aapt resource value: 0x7f05000c
			public const int json_flightPlanConvertUrl = 2131034124;
			
			// aapt resource value: 0x7f050006
			public const int json_valletix = 2131034118;
			
			// aapt resource value: 0x7f050007
			public const int json_mapUrl = 2131034119;
			
			// aapt resource value: 0x7f050009
			public const int json_nearestAirportUrl = 2131034121;
			
			// aapt resource value: 0x7f05000a
			public const int json_pdfConvertUrl = 2131034122;
			
			// aapt resource value: 0x7f05000b
			public const int json_pdfFileUrl = 2131034123;
			
			// aapt resource value: 0x7f050085
			public const int json_showaksec = 2131034245;
			
			// aapt resource value: 0x7f050086
			public const int json_showakwac = 2131034246;
			
			// aapt resource value: 0x7f050089
			public const int json_showauonc = 2131034249;
			
			// aapt resource value: 0x7f05008c
			public const int json_showcaonc = 2131034252;
			
			// aapt resource value: 0x7f050087
			public const int json_showcuwac = 2131034247;
			
			// aapt resource value: 0x7f05008b
			public const int json_showeuonc = 2131034251;
			
			// aapt resource value: 0x7f05007e
			public const int json_shownavdata = 2131034238;
			
			// aapt resource value: 0x7f050088
			public const int json_shownzaero = 2131034248;
			
			// aapt resource value: 0x7f05008a
			public const int json_showsaonc = 2131034250;
			
			// aapt resource value: 0x7f050083
			public const int json_showuserh = 2131034243;
			
			// aapt resource value: 0x7f050082
			public const int json_showuserl = 2131034242;
			
			// aapt resource value: 0x7f050084
			public const int json_showusheli = 2131034244;
			
			// aapt resource value: 0x7f050081
			public const int json_showussec = 2131034241;
			
			// aapt resource value: 0x7f050080
			public const int json_showustac = 2131034240;
			
			// aapt resource value: 0x7f05007f
			public const int json_showuswac = 2131034239;
			
			// aapt resource value: 0x7f05021d
			public const int keyAutoregEmail = 2131034653;
			
			// aapt resource value: 0x7f05021e
			public const int keyPurchaseCode = 2131034654;
			
			// aapt resource value: 0x7f05021f
			public const int leafletdrawflightplanjsfunction = 2131034655;
			
			// aapt resource value: 0x7f05005b
			public const int loading_nearest_airports = 2131034203;
			
			// aapt resource value: 0x7f050220
			public const int manualsfolder = 2131034656;
			
			// aapt resource value: 0x7f050221
			public const int manualsfolderdefaultvalue = 2131034657;
			
			// aapt resource value: 0x7f050012
			public const int map_zoomin = 2131034130;
			
			// aapt resource value: 0x7f050013
			public const int map_zoomout = 2131034131;
			
			// aapt resource value: 0x7f050156
			public const int maptype_cleanlines1 = 2131034454;
			
			// aapt resource value: 0x7f050157
			public const int maptype_cleanlines2 = 2131034455;
			
			// aapt resource value: 0x7f050158
			public const int maptype_cleanlines_js = 2131034456;
			
			// aapt resource value: 0x7f05015c
			public const int maptype_fluoroblue1 = 2131034460;
			
			// aapt resource value: 0x7f05015d
			public const int maptype_fluoroblue2 = 2131034461;
			
			// aapt resource value: 0x7f05015e
			public const int maptype_fluoroblue_js = 2131034462;
			
			// aapt resource value: 0x7f050141
			public const int maptype_googleclone1 = 2131034433;
			
			// aapt resource value: 0x7f050142
			public const int maptype_googleclone2 = 2131034434;
			
			// aapt resource value: 0x7f050143
			public const int maptype_googleclone_js = 2131034435;
			
			// aapt resource value: 0x7f050159
			public const int maptype_greylines1 = 2131034457;
			
			// aapt resource value: 0x7f05015a
			public const int maptype_greylines2 = 2131034458;
			
			// aapt resource value: 0x7f05015b
			public const int maptype_greylines_js = 2131034459;
			
			// aapt resource value: 0x7f050162
			public const int maptype_mapquest1 = 2131034466;
			
			// aapt resource value: 0x7f050163
			public const int maptype_mapquest2 = 2131034467;
			
			// aapt resource value: 0x7f050164
			public const int maptype_mapquest_js = 2131034468;
			
			// aapt resource value: 0x7f050153
			public const int maptype_minimal1 = 2131034451;
			
			// aapt resource value: 0x7f050154
			public const int maptype_minimal2 = 2131034452;
			
			// aapt resource value: 0x7f050155
			public const int maptype_minimal_js = 2131034453;
			
			// aapt resource value: 0x7f05014a
			public const int maptype_night1 = 2131034442;
			
			// aapt resource value: 0x7f05014b
			public const int maptype_night2 = 2131034443;
			
			// aapt resource value: 0x7f05014c
			public const int maptype_night_js = 2131034444;
			
			// aapt resource value: 0x7f050144
			public const int maptype_olddefault1 = 2131034436;
			
			// aapt resource value: 0x7f050145
			public const int maptype_olddefault2 = 2131034437;
			
			// aapt resource value: 0x7f050146
			public const int maptype_olddefault_js = 2131034438;
			
			// aapt resource value: 0x7f050150
			public const int maptype_paleblue1 = 2131034448;
			
			// aapt resource value: 0x7f050151
			public const int maptype_paleblue2 = 2131034449;
			
			// aapt resource value: 0x7f050152
			public const int maptype_paleblue_js = 2131034450;
			
			// aapt resource value: 0x7f050147
			public const int maptype_pastelgreen1 = 2131034439;
			
			// aapt resource value: 0x7f050148
			public const int maptype_pastelgreen2 = 2131034440;
			
			// aapt resource value: 0x7f050149
			public const int maptype_pastelgreen_js = 2131034441;
			
			// aapt resource value: 0x7f05014d
			public const int maptype_radar1 = 2131034445;
			
			// aapt resource value: 0x7f05014e
			public const int maptype_radar2 = 2131034446;
			
			// aapt resource value: 0x7f05014f
			public const int maptype_radar_js = 2131034447;
			
			// aapt resource value: 0x7f05015f
			public const int maptype_shadedterrain1 = 2131034463;
			
			// aapt resource value: 0x7f050160
			public const int maptype_shadedterrain2 = 2131034464;
			
			// aapt resource value: 0x7f050161
			public const int maptype_shadedterrain_js = 2131034465;
			
			// aapt resource value: 0x7f050222
			public const int message_connection_failure = 2131034658;
			
			// aapt resource value: 0x7f050223
			public const int message_connection_timeout = 2131034659;
			
			// aapt resource value: 0x7f05001a
			public const int navaid_airportland = 2131034138;
			
			// aapt resource value: 0x7f050172
			public const int navaid_airportland_default = 2131034482;
			
			// aapt resource value: 0x7f05016f
			public const int navaid_airportland_key = 2131034479;
			
			// aapt resource value: 0x7f050171
			public const int navaid_airportland_summary = 2131034481;
			
			// aapt resource value: 0x7f050170
			public const int navaid_airportland_title = 2131034480;
			
			// aapt resource value: 0x7f05001b
			public const int navaid_airportsea = 2131034139;
			
			// aapt resource value: 0x7f050176
			public const int navaid_airportsea_default = 2131034486;
			
			// aapt resource value: 0x7f050173
			public const int navaid_airportsea_key = 2131034483;
			
			// aapt resource value: 0x7f050175
			public const int navaid_airportsea_summary = 2131034485;
			
			// aapt resource value: 0x7f050174
			public const int navaid_airportsea_title = 2131034484;
			
			// aapt resource value: 0x7f050019
			public const int navaid_clearall = 2131034137;
			
			// aapt resource value: 0x7f050017
			public const int navaid_demo_mode = 2131034135;
			
			// aapt resource value: 0x7f050165
			public const int navaid_group_all = 2131034469;
			
			// aapt resource value: 0x7f050166
			public const int navaid_group_navaids = 2131034470;
			
			// aapt resource value: 0x7f05001c
			public const int navaid_heliport = 2131034140;
			
			// aapt resource value: 0x7f05017a
			public const int navaid_heliport_default = 2131034490;
			
			// aapt resource value: 0x7f050177
			public const int navaid_heliport_key = 2131034487;
			
			// aapt resource value: 0x7f050179
			public const int navaid_heliport_summary = 2131034489;
			
			// aapt resource value: 0x7f050178
			public const int navaid_heliport_title = 2131034488;
			
			// aapt resource value: 0x7f05016e
			public const int navaid_hideall_default = 2131034478;
			
			// aapt resource value: 0x7f05016b
			public const int navaid_hideall_key = 2131034475;
			
			// aapt resource value: 0x7f05016d
			public const int navaid_hideall_summary = 2131034477;
			
			// aapt resource value: 0x7f05016c
			public const int navaid_hideall_title = 2131034476;
			
			// aapt resource value: 0x7f05001f
			public const int navaid_intersection = 2131034143;
			
			// aapt resource value: 0x7f050186
			public const int navaid_intersection_default = 2131034502;
			
			// aapt resource value: 0x7f050183
			public const int navaid_intersection_key = 2131034499;
			
			// aapt resource value: 0x7f050185
			public const int navaid_intersection_summary = 2131034501;
			
			// aapt resource value: 0x7f050184
			public const int navaid_intersection_title = 2131034500;
			
			// aapt resource value: 0x7f05001e
			public const int navaid_ndb = 2131034142;
			
			// aapt resource value: 0x7f050182
			public const int navaid_ndb_default = 2131034498;
			
			// aapt resource value: 0x7f05017f
			public const int navaid_ndb_key = 2131034495;
			
			// aapt resource value: 0x7f050181
			public const int navaid_ndb_summary = 2131034497;
			
			// aapt resource value: 0x7f050180
			public const int navaid_ndb_title = 2131034496;
			
			// aapt resource value: 0x7f050018
			public const int navaid_registered_mode = 2131034136;
			
			// aapt resource value: 0x7f05016a
			public const int navaid_showall_default = 2131034474;
			
			// aapt resource value: 0x7f050167
			public const int navaid_showall_key = 2131034471;
			
			// aapt resource value: 0x7f050169
			public const int navaid_showall_summary = 2131034473;
			
			// aapt resource value: 0x7f050168
			public const int navaid_showall_title = 2131034472;
			
			// aapt resource value: 0x7f05001d
			public const int navaid_vor = 2131034141;
			
			// aapt resource value: 0x7f05017e
			public const int navaid_vor_default = 2131034494;
			
			// aapt resource value: 0x7f05017b
			public const int navaid_vor_key = 2131034491;
			
			// aapt resource value: 0x7f05017d
			public const int navaid_vor_summary = 2131034493;
			
			// aapt resource value: 0x7f05017c
			public const int navaid_vor_title = 2131034492;
			
			// aapt resource value: 0x7f050224
			public const int NO = 2131034660;
			
			// aapt resource value: 0x7f050225
			public const int no_sdcard = 2131034661;
			
			// aapt resource value: 0x7f050050
			public const int nofavicao = 2131034192;
			
			// aapt resource value: 0x7f05003c
			public const int noudid = 2131034172;
			
			// aapt resource value: 0x7f050226
			public const int observeServerUrl = 2131034662;
			
			// aapt resource value: 0x7f050034
			public const int ok = 2131034164;
			
			// aapt resource value: 0x7f050227
			public const int OPENMULTIPLEFILES_FILE = 2131034663;
			
			// aapt resource value: 0x7f050228
			public const int OPENMULTIPLEFILES_FILES_LIST_EXTRA = 2131034664;
			
			// aapt resource value: 0x7f050229
			public const int OPENMULTIPLEFILES_FOLDER = 2131034665;
			
			// aapt resource value: 0x7f05022a
			public const int OPENMULTIPLEFILES_GO_UP = 2131034666;
			
			// aapt resource value: 0x7f05022b
			public const int OPENMULTIPLEFILES_LEVEL_UP = 2131034667;
			
			// aapt resource value: 0x7f050015
			public const int pan_map_to = 2131034133;
			
			// aapt resource value: 0x7f05022c
			public const int pdf_conversion_complete = 2131034668;
			
			// aapt resource value: 0x7f050075
			public const int pdfconvert_begin = 2131034229;
			
			// aapt resource value: 0x7f050074
			public const int pdfconvert_buttonclose = 2131034228;
			
			// aapt resource value: 0x7f05006c
			public const int pdfconvert_bytes = 2131034220;
			
			// aapt resource value: 0x7f050070
			public const int pdfconvert_cancel = 2131034224;
			
			// aapt resource value: 0x7f05006a
			public const int pdfconvert_convertnow = 2131034218;
			
			// aapt resource value: 0x7f050071
			public const int pdfconvert_downloadpages = 2131034225;
			
			// aapt resource value: 0x7f05006e
			public const int pdfconvert_error = 2131034222;
			
			// aapt resource value: 0x7f05006f
			public const int pdfconvert_error2 = 2131034223;
			
			// aapt resource value: 0x7f050076
			public const int pdfconvert_erroroutfolder = 2131034230;
			
			// aapt resource value: 0x7f050073
			public const int pdfconvert_finishedok = 2131034227;
			
			// aapt resource value: 0x7f050077
			public const int pdfconvert_newlyconverted = 2131034231;
			
			// aapt resource value: 0x7f050072
			public const int pdfconvert_pagedownloaded = 2131034226;
			
			// aapt resource value: 0x7f05006b
			public const int pdfconvert_status = 2131034219;
			
			// aapt resource value: 0x7f050066
			public const int pdfconvert_text1 = 2131034214;
			
			// aapt resource value: 0x7f050067
			public const int pdfconvert_text2 = 2131034215;
			
			// aapt resource value: 0x7f050068
			public const int pdfconvert_text3 = 2131034216;
			
			// aapt resource value: 0x7f050069
			public const int pdfconvert_text4 = 2131034217;
			
			// aapt resource value: 0x7f05006d
			public const int pdfconvert_uploadcomplete = 2131034221;
			
			// aapt resource value: 0x7f050078
			public const int pdfnavigator_anchor = 2131034232;
			
			// aapt resource value: 0x7f050079
			public const int pdfnavigator_temp_filename = 2131034233;
			
			// aapt resource value: 0x7f05022d
			public const int pdfTempFile = 2131034669;
			
			// aapt resource value: 0x7f050030
			public const int pleasewait = 2131034160;
			
			// aapt resource value: 0x7f05022e
			public const int plwsprogress_loading = 2131034670;
			
			// aapt resource value: 0x7f05022f
			public const int plwsprogress_pleasewait = 2131034671;
			
			// aapt resource value: 0x7f0500b5
			public const int pref_backprompt_default = 2131034293;
			
			// aapt resource value: 0x7f0500b2
			public const int pref_backprompt_key = 2131034290;
			
			// aapt resource value: 0x7f0500b4
			public const int pref_backprompt_summary = 2131034292;
			
			// aapt resource value: 0x7f0500b3
			public const int pref_backprompt_title = 2131034291;
			
			// aapt resource value: 0x7f0500f3
			public const int pref_chartfolder_default = 2131034355;
			
			// aapt resource value: 0x7f0500f0
			public const int pref_chartfolder_key = 2131034352;
			
			// aapt resource value: 0x7f0500f2
			public const int pref_chartfolder_summary = 2131034354;
			
			// aapt resource value: 0x7f0500f1
			public const int pref_chartfolder_title = 2131034353;
			
			// aapt resource value: 0x7f0500bd
			public const int pref_clearcache_default = 2131034301;
			
			// aapt resource value: 0x7f0500ba
			public const int pref_clearcache_key = 2131034298;
			
			// aapt resource value: 0x7f0500bc
			public const int pref_clearcache_summary = 2131034300;
			
			// aapt resource value: 0x7f0500bb
			public const int pref_clearcache_title = 2131034299;
			
			// aapt resource value: 0x7f0500b9
			public const int pref_cleardoccache_default = 2131034297;
			
			// aapt resource value: 0x7f0500b6
			public const int pref_cleardoccache_key = 2131034294;
			
			// aapt resource value: 0x7f0500b8
			public const int pref_cleardoccache_summary = 2131034296;
			
			// aapt resource value: 0x7f0500b7
			public const int pref_cleardoccache_title = 2131034295;
			
			// aapt resource value: 0x7f05010f
			public const int pref_cloudemail_default = 2131034383;
			
			// aapt resource value: 0x7f05010c
			public const int pref_cloudemail_key = 2131034380;
			
			// aapt resource value: 0x7f05010e
			public const int pref_cloudemail_summary = 2131034382;
			
			// aapt resource value: 0x7f05010d
			public const int pref_cloudemail_title = 2131034381;
			
			// aapt resource value: 0x7f050113
			public const int pref_cloudkey_default = 2131034387;
			
			// aapt resource value: 0x7f050110
			public const int pref_cloudkey_key = 2131034384;
			
			// aapt resource value: 0x7f050112
			public const int pref_cloudkey_summary = 2131034386;
			
			// aapt resource value: 0x7f050111
			public const int pref_cloudkey_title = 2131034385;
			
			// aapt resource value: 0x7f050230
			public const int pref_confirm_close = 2131034672;
			
			// aapt resource value: 0x7f0500ff
			public const int pref_convertfolder_default = 2131034367;
			
			// aapt resource value: 0x7f0500fc
			public const int pref_convertfolder_key = 2131034364;
			
			// aapt resource value: 0x7f0500fe
			public const int pref_convertfolder_summary = 2131034366;
			
			// aapt resource value: 0x7f0500fd
			public const int pref_convertfolder_title = 2131034365;
			
			// aapt resource value: 0x7f050231
			public const int pref_default_tab = 2131034673;
			
			// aapt resource value: 0x7f0500b1
			public const int pref_defaulttab_default = 2131034289;
			
			// aapt resource value: 0x7f0500ae
			public const int pref_defaulttab_key = 2131034286;
			
			// aapt resource value: 0x7f0500b0
			public const int pref_defaulttab_summary = 2131034288;
			
			// aapt resource value: 0x7f0500af
			public const int pref_defaulttab_title = 2131034287;
			
			// aapt resource value: 0x7f0500a7
			public const int pref_favourite_icao_key = 2131034279;
			
			// aapt resource value: 0x7f0500fb
			public const int pref_fplanfolder_default = 2131034363;
			
			// aapt resource value: 0x7f0500f8
			public const int pref_fplanfolder_key = 2131034360;
			
			// aapt resource value: 0x7f0500fa
			public const int pref_fplanfolder_summary = 2131034362;
			
			// aapt resource value: 0x7f0500f9
			public const int pref_fplanfolder_title = 2131034361;
			
			// aapt resource value: 0x7f0500ac
			public const int pref_group_folders = 2131034284;
			
			// aapt resource value: 0x7f0500ab
			public const int pref_group_map = 2131034283;
			
			// aapt resource value: 0x7f0500aa
			public const int pref_group_pdf = 2131034282;
			
			// aapt resource value: 0x7f0500ad
			public const int pref_group_rego = 2131034285;
			
			// aapt resource value: 0x7f0500a9
			public const int pref_group_system = 2131034281;
			
			// aapt resource value: 0x7f0500a8
			public const int pref_group_system_key = 2131034280;
			
			// aapt resource value: 0x7f0500e3
			public const int pref_helicopter_default = 2131034339;
			
			// aapt resource value: 0x7f0500e0
			public const int pref_helicopter_key = 2131034336;
			
			// aapt resource value: 0x7f0500e2
			public const int pref_helicopter_summary = 2131034338;
			
			// aapt resource value: 0x7f0500e1
			public const int pref_helicopter_title = 2131034337;
			
			// aapt resource value: 0x7f0500c1
			public const int pref_ipaddress_default = 2131034305;
			
			// aapt resource value: 0x7f0500be
			public const int pref_ipaddress_key = 2131034302;
			
			// aapt resource value: 0x7f0500c0
			public const int pref_ipaddress_summary = 2131034304;
			
			// aapt resource value: 0x7f0500bf
			public const int pref_ipaddress_title = 2131034303;
			
			// aapt resource value: 0x7f0500c5
			public const int pref_ipport_default = 2131034309;
			
			// aapt resource value: 0x7f0500c2
			public const int pref_ipport_key = 2131034306;
			
			// aapt resource value: 0x7f0500c4
			public const int pref_ipport_summary = 2131034308;
			
			// aapt resource value: 0x7f0500c3
			public const int pref_ipport_title = 2131034307;
			
			// aapt resource value: 0x7f050232
			public const int pref_keep_screen_on = 2131034674;
			
			// aapt resource value: 0x7f050233
			public const int pref_key_map_pdfautostartonredownload = 2131034675;
			
			// aapt resource value: 0x7f050234
			public const int pref_key_map_pdffilename = 2131034676;
			
			// aapt resource value: 0x7f050235
			public const int pref_key_map_pdfquality = 2131034677;
			
			// aapt resource value: 0x7f050236
			public const int pref_key_mapdata_navaids_airports = 2131034678;
			
			// aapt resource value: 0x7f050237
			public const int pref_key_mapdata_navaids_hideall = 2131034679;
			
			// aapt resource value: 0x7f050238
			public const int pref_key_mapdata_navaids_runwayendpoints = 2131034680;
			
			// aapt resource value: 0x7f050239
			public const int pref_key_mapdata_navaids_runwaymid = 2131034681;
			
			// aapt resource value: 0x7f05023a
			public const int pref_key_mapdata_navaids_runwaynumbers = 2131034682;
			
			// aapt resource value: 0x7f05023b
			public const int pref_key_mapdata_navaids_runwayvor = 2131034683;
			
			// aapt resource value: 0x7f05023c
			public const int pref_key_mapdata_navaids_runwayyou = 2131034684;
			
			// aapt resource value: 0x7f05023d
			public const int pref_key_mapdata_navaids_showall = 2131034685;
			
			// aapt resource value: 0x7f05023e
			public const int pref_key_weather_category_hideall = 2131034686;
			
			// aapt resource value: 0x7f05023f
			public const int pref_key_weather_category_showclouds = 2131034687;
			
			// aapt resource value: 0x7f050240
			public const int pref_key_weather_category_showgairmet = 2131034688;
			
			// aapt resource value: 0x7f050241
			public const int pref_key_weather_category_showlocalpws = 2131034689;
			
			// aapt resource value: 0x7f050242
			public const int pref_key_weather_category_showmetars = 2131034690;
			
			// aapt resource value: 0x7f050243
			public const int pref_key_weather_category_showradar = 2131034691;
			
			// aapt resource value: 0x7f050244
			public const int pref_key_weather_category_showtafs = 2131034692;
			
			// aapt resource value: 0x7f050245
			public const int pref_key_weather_category_showwind = 2131034693;
			
			// aapt resource value: 0x7f0500f7
			public const int pref_manualfolder_default = 2131034359;
			
			// aapt resource value: 0x7f0500f4
			public const int pref_manualfolder_key = 2131034356;
			
			// aapt resource value: 0x7f0500f6
			public const int pref_manualfolder_summary = 2131034358;
			
			// aapt resource value: 0x7f0500f5
			public const int pref_manualfolder_title = 2131034357;
			
			// aapt resource value: 0x7f0500df
			public const int pref_mapstate_compass_key = 2131034335;
			
			// aapt resource value: 0x7f0500d9
			public const int pref_mapstate_default = 2131034329;
			
			// aapt resource value: 0x7f0500de
			public const int pref_mapstate_hud_key = 2131034334;
			
			// aapt resource value: 0x7f0500d6
			public const int pref_mapstate_key = 2131034326;
			
			// aapt resource value: 0x7f0500da
			public const int pref_mapstate_lat_key = 2131034330;
			
			// aapt resource value: 0x7f0500db
			public const int pref_mapstate_lon_key = 2131034331;
			
			// aapt resource value: 0x7f0500d8
			public const int pref_mapstate_summary = 2131034328;
			
			// aapt resource value: 0x7f0500d7
			public const int pref_mapstate_title = 2131034327;
			
			// aapt resource value: 0x7f0500dd
			public const int pref_mapstate_type_key = 2131034333;
			
			// aapt resource value: 0x7f0500dc
			public const int pref_mapstate_zoom_key = 2131034332;
			
			// aapt resource value: 0x7f0500eb
			public const int pref_nearesthelo_default = 2131034347;
			
			// aapt resource value: 0x7f0500e8
			public const int pref_nearesthelo_key = 2131034344;
			
			// aapt resource value: 0x7f0500ea
			public const int pref_nearesthelo_summary = 2131034346;
			
			// aapt resource value: 0x7f0500e9
			public const int pref_nearesthelo_title = 2131034345;
			
			// aapt resource value: 0x7f0500e7
			public const int pref_nearestland_default = 2131034343;
			
			// aapt resource value: 0x7f0500e4
			public const int pref_nearestland_key = 2131034340;
			
			// aapt resource value: 0x7f0500e6
			public const int pref_nearestland_summary = 2131034342;
			
			// aapt resource value: 0x7f0500e5
			public const int pref_nearestland_title = 2131034341;
			
			// aapt resource value: 0x7f0500ef
			public const int pref_nearestsea_default = 2131034351;
			
			// aapt resource value: 0x7f0500ec
			public const int pref_nearestsea_key = 2131034348;
			
			// aapt resource value: 0x7f0500ee
			public const int pref_nearestsea_summary = 2131034350;
			
			// aapt resource value: 0x7f0500ed
			public const int pref_nearestsea_title = 2131034349;
			
			// aapt resource value: 0x7f0500d5
			public const int pref_pdfautoconvert_default = 2131034325;
			
			// aapt resource value: 0x7f0500d2
			public const int pref_pdfautoconvert_key = 2131034322;
			
			// aapt resource value: 0x7f0500d4
			public const int pref_pdfautoconvert_summary = 2131034324;
			
			// aapt resource value: 0x7f0500d3
			public const int pref_pdfautoconvert_title = 2131034323;
			
			// aapt resource value: 0x7f0500cd
			public const int pref_pdfconvert_default = 2131034317;
			
			// aapt resource value: 0x7f0500ca
			public const int pref_pdfconvert_key = 2131034314;
			
			// aapt resource value: 0x7f0500cc
			public const int pref_pdfconvert_summary = 2131034316;
			
			// aapt resource value: 0x7f0500cb
			public const int pref_pdfconvert_title = 2131034315;
			
			// aapt resource value: 0x7f0500d1
			public const int pref_pdfconvertf_default = 2131034321;
			
			// aapt resource value: 0x7f0500ce
			public const int pref_pdfconvertf_key = 2131034318;
			
			// aapt resource value: 0x7f0500d0
			public const int pref_pdfconvertf_summary = 2131034320;
			
			// aapt resource value: 0x7f0500cf
			public const int pref_pdfconvertf_title = 2131034319;
			
			// aapt resource value: 0x7f050107
			public const int pref_regoemail_default = 2131034375;
			
			// aapt resource value: 0x7f050104
			public const int pref_regoemail_key = 2131034372;
			
			// aapt resource value: 0x7f050106
			public const int pref_regoemail_summary = 2131034374;
			
			// aapt resource value: 0x7f050105
			public const int pref_regoemail_title = 2131034373;
			
			// aapt resource value: 0x7f05010b
			public const int pref_regokey_default = 2131034379;
			
			// aapt resource value: 0x7f050108
			public const int pref_regokey_key = 2131034376;
			
			// aapt resource value: 0x7f05010a
			public const int pref_regokey_summary = 2131034378;
			
			// aapt resource value: 0x7f050109
			public const int pref_regokey_title = 2131034377;
			
			// aapt resource value: 0x7f0500c9
			public const int pref_screen_default = 2131034313;
			
			// aapt resource value: 0x7f0500c6
			public const int pref_screen_key = 2131034310;
			
			// aapt resource value: 0x7f0500c8
			public const int pref_screen_summary = 2131034312;
			
			// aapt resource value: 0x7f0500c7
			public const int pref_screen_title = 2131034311;
			
			// aapt resource value: 0x7f050246
			public const int pref_value_map_pdfquality_0 = 2131034694;
			
			// aapt resource value: 0x7f050103
			public const int pref_wxlinksfolder_default = 2131034371;
			
			// aapt resource value: 0x7f050100
			public const int pref_wxlinksfolder_key = 2131034368;
			
			// aapt resource value: 0x7f050102
			public const int pref_wxlinksfolder_summary = 2131034370;
			
			// aapt resource value: 0x7f050101
			public const int pref_wxlinksfolder_title = 2131034369;
			
			// aapt resource value: 0x7f050247
			public const int registered_lastname_key = 2131034695;
			
			// aapt resource value: 0x7f050248
			public const int registered_sixdigitcode_key = 2131034696;
			
			// aapt resource value: 0x7f050046
			public const int rego_exclude_check4 = 2131034182;
			
			// aapt resource value: 0x7f050043
			public const int rego_include_check1 = 2131034179;
			
			// aapt resource value: 0x7f050044
			public const int rego_include_check2 = 2131034180;
			
			// aapt resource value: 0x7f050045
			public const int rego_include_check3 = 2131034181;
			
			// aapt resource value: 0x7f050036
			public const int reload = 2131034166;
			
			// aapt resource value: 0x7f05004f
			public const int reloadmap = 2131034191;
			
			// aapt resource value: 0x7f050031
			public const int save = 2131034161;
			
			// aapt resource value: 0x7f050249
			public const int sdcard_not_writable = 2131034697;
			
			// aapt resource value: 0x7f05024a
			public const int sdCardNotUsable = 2131034698;
			
			// aapt resource value: 0x7f050032
			public const int search = 2131034162;
			
			// aapt resource value: 0x7f050014
			public const int set_map_type = 2131034132;
			
			// aapt resource value: 0x7f05024b
			public const int settings_clearDocumentCache = 2131034699;
			
			// aapt resource value: 0x7f05024c
			public const int settings_clearFlightplanCache = 2131034700;
			
			// aapt resource value: 0x7f05024d
			public const int showheliairports = 2131034701;
			
			// aapt resource value: 0x7f05024e
			public const int showlandairports = 2131034702;
			
			// aapt resource value: 0x7f05024f
			public const int showseaairports = 2131034703;
			
			// aapt resource value: 0x7f050062
			public const int socket_closed = 2131034210;
			
			// aapt resource value: 0x7f050064
			public const int socket_connecting = 2131034212;
			
			// aapt resource value: 0x7f050065
			public const int socket_disconnected = 2131034213;
			
			// aapt resource value: 0x7f050063
			public const int socket_error = 2131034211;
			
			// aapt resource value: 0x7f050060
			public const int socket_error_connect = 2131034208;
			
			// aapt resource value: 0x7f050061
			public const int socket_error_timeout = 2131034209;
			
			// aapt resource value: 0x7f050250
			public const int trial_ended_message = 2131034704;
			
			// aapt resource value: 0x7f050251
			public const int trial_ended_title = 2131034705;
			
			// aapt resource value: 0x7f050048
			public const int trial_expired_message = 2131034184;
			
			// aapt resource value: 0x7f050047
			public const int trial_expired_title = 2131034183;
			
			// aapt resource value: 0x7f050252
			public const int uploading_pdf = 2131034706;
			
			// aapt resource value: 0x7f050253
			public const int uploading_pdf_complete = 2131034707;
			
			// aapt resource value: 0x7f050254
			public const int uploading_pdf_progress = 2131034708;
			
			// aapt resource value: 0x7f050255
			public const int UploadPdfToConverter = 2131034709;
			
			// aapt resource value: 0x7f050256
			public const int url_map_airports = 2131034710;
			
			// aapt resource value: 0x7f050257
			public const int url_map_runwayendpoints = 2131034711;
			
			// aapt resource value: 0x7f050258
			public const int url_map_runwaymid = 2131034712;
			
			// aapt resource value: 0x7f050259
			public const int url_map_runwaynumbers = 2131034713;
			
			// aapt resource value: 0x7f05025a
			public const int url_map_runways = 2131034714;
			
			// aapt resource value: 0x7f05025b
			public const int url_map_runwayvor = 2131034715;
			
			// aapt resource value: 0x7f05025c
			public const int url_map_runwayyou = 2131034716;
			
			// aapt resource value: 0x7f05025d
			public const int url_weather_showairmet = 2131034717;
			
			// aapt resource value: 0x7f05025e
			public const int url_weather_showlocalpws = 2131034718;
			
			// aapt resource value: 0x7f05025f
			public const int url_weather_showmetars = 2131034719;
			
			// aapt resource value: 0x7f050260
			public const int url_weather_showrain = 2131034720;
			
			// aapt resource value: 0x7f050261
			public const int url_weather_showsat = 2131034721;
			
			// aapt resource value: 0x7f050262
			public const int url_weather_showtafs = 2131034722;
			
			// aapt resource value: 0x7f050263
			public const int url_weather_showwind = 2131034723;
			
			// aapt resource value: 0x7f050264
			public const int valbezo_directto_nearestairports = 2131034724;
			
			// aapt resource value: 0x7f050265
			public const int valbezo_flightplantext_postdata = 2131034725;
			
			// aapt resource value: 0x7f050266
			public const int valbezo_flightplantypes = 2131034726;
			
			// aapt resource value: 0x7f050267
			public const int valbezo_flightplantypesimg_base = 2131034727;
			
			// aapt resource value: 0x7f05002a
			public const int weather_all_clear = 2131034154;
			
			// aapt resource value: 0x7f050187
			public const int weather_group_all = 2131034503;
			
			// aapt resource value: 0x7f050188
			public const int weather_group_weather1 = 2131034504;
			
			// aapt resource value: 0x7f050189
			public const int weather_group_weather2 = 2131034505;
			
			// aapt resource value: 0x7f050191
			public const int weather_hideall_default = 2131034513;
			
			// aapt resource value: 0x7f05018e
			public const int weather_hideall_key = 2131034510;
			
			// aapt resource value: 0x7f050190
			public const int weather_hideall_summary = 2131034512;
			
			// aapt resource value: 0x7f05018f
			public const int weather_hideall_title = 2131034511;
			
			// aapt resource value: 0x7f050028
			public const int weather_metar_clear = 2131034152;
			
			// aapt resource value: 0x7f050195
			public const int weather_metar_default = 2131034517;
			
			// aapt resource value: 0x7f050192
			public const int weather_metar_key = 2131034514;
			
			// aapt resource value: 0x7f050194
			public const int weather_metar_summary = 2131034516;
			
			// aapt resource value: 0x7f050193
			public const int weather_metar_title = 2131034515;
			
			// aapt resource value: 0x7f050026
			public const int weather_metar_toggle = 2131034150;
			
			// aapt resource value: 0x7f050029
			public const int weather_nexrad_clear = 2131034153;
			
			// aapt resource value: 0x7f050199
			public const int weather_nexrad_default = 2131034521;
			
			// aapt resource value: 0x7f050196
			public const int weather_nexrad_key = 2131034518;
			
			// aapt resource value: 0x7f050198
			public const int weather_nexrad_summary = 2131034520;
			
			// aapt resource value: 0x7f050197
			public const int weather_nexrad_title = 2131034519;
			
			// aapt resource value: 0x7f050027
			public const int weather_nexrad_toggle = 2131034151;
			
			// aapt resource value: 0x7f05019d
			public const int weather_openclouds_default = 2131034525;
			
			// aapt resource value: 0x7f05019a
			public const int weather_openclouds_key = 2131034522;
			
			// aapt resource value: 0x7f05019c
			public const int weather_openclouds_summary = 2131034524;
			
			// aapt resource value: 0x7f05019b
			public const int weather_openclouds_title = 2131034523;
			
			// aapt resource value: 0x7f05002b
			public const int weather_openclouds_toggle = 2131034155;
			
			// aapt resource value: 0x7f0501a5
			public const int weather_openpressure_default = 2131034533;
			
			// aapt resource value: 0x7f0501a2
			public const int weather_openpressure_key = 2131034530;
			
			// aapt resource value: 0x7f0501a4
			public const int weather_openpressure_summary = 2131034532;
			
			// aapt resource value: 0x7f0501a3
			public const int weather_openpressure_title = 2131034531;
			
			// aapt resource value: 0x7f05002d
			public const int weather_openpressure_toggle = 2131034157;
			
			// aapt resource value: 0x7f0501a1
			public const int weather_openrain_default = 2131034529;
			
			// aapt resource value: 0x7f05019e
			public const int weather_openrain_key = 2131034526;
			
			// aapt resource value: 0x7f0501a0
			public const int weather_openrain_summary = 2131034528;
			
			// aapt resource value: 0x7f05019f
			public const int weather_openrain_title = 2131034527;
			
			// aapt resource value: 0x7f05002c
			public const int weather_openrain_toggle = 2131034156;
			
			// aapt resource value: 0x7f0501a9
			public const int weather_openwind_default = 2131034537;
			
			// aapt resource value: 0x7f0501a6
			public const int weather_openwind_key = 2131034534;
			
			// aapt resource value: 0x7f0501a8
			public const int weather_openwind_summary = 2131034536;
			
			// aapt resource value: 0x7f0501a7
			public const int weather_openwind_title = 2131034535;
			
			// aapt resource value: 0x7f05002e
			public const int weather_openwind_toggle = 2131034158;
			
			// aapt resource value: 0x7f05018d
			public const int weather_showall_default = 2131034509;
			
			// aapt resource value: 0x7f05018a
			public const int weather_showall_key = 2131034506;
			
			// aapt resource value: 0x7f05018c
			public const int weather_showall_summary = 2131034508;
			
			// aapt resource value: 0x7f05018b
			public const int weather_showall_title = 2131034507;
			
			// aapt resource value: 0x7f050002
			public const int webpage_aboutblank = 2131034114;
			
			// aapt resource value: 0x7f050003
			public const int webpage_blank = 2131034115;
			
			// aapt resource value: 0x7f050004
			public const int webpage_error = 2131034116;
			
			// aapt resource value: 0x7f050001
			public const int webpage_failed = 2131034113;
			
			// aapt resource value: 0x7f050005
			public const int webpage_help = 2131034117;
			
			// aapt resource value: 0x7f050268
			public const int WEBREQUEST_CONTENT_TYPE = 2131034728;
			
			// aapt resource value: 0x7f050269
			public const int WEBREQUEST_METHOD = 2131034729;
			
			// aapt resource value: 0x7f05026a
			public const int webview_EFB_croppedPdfFilename_key = 2131034730;
			
			// aapt resource value: 0x7f05026b
			public const int webview_urlOnClear = 2131034731;
			
			// aapt resource value: 0x7f05026c
			public const int webview_urlOnError = 2131034732;
			
			// aapt resource value: 0x7f05026d
			public const int webview_urlOnResume = 2131034733;
			
			// aapt resource value: 0x7f05002f
			public const int working = 2131034159;
			
			// aapt resource value: 0x7f05026e
			public const int WX_DELETE_ALL_IMAGES = 2131034734;
			
			// aapt resource value: 0x7f050042
			public const int wx_download_cancelled = 2131034178;
			
			// aapt resource value: 0x7f050041
			public const int wx_download_error = 2131034177;
			
			// aapt resource value: 0x7f05007d
			public const int wx_image_action_clear = 2131034237;
			
			// aapt resource value: 0x7f05007b
			public const int wx_image_action_load_custom = 2131034235;
			
			// aapt resource value: 0x7f05007a
			public const int wx_image_action_load_default = 2131034234;
			
			// aapt resource value: 0x7f05007c
			public const int wx_image_action_reload = 2131034236;
			
			// aapt resource value: 0x7f050040
			public const int wx_image_error = 2131034176;
			
			// aapt resource value: 0x7f05026f
			public const int WX_SOURCE_CACHE = 2131034735;
			
			// aapt resource value: 0x7f050270
			public const int WX_SOURCE_EXISTING = 2131034736;
			
			// aapt resource value: 0x7f050271
			public const int WX_SOURCE_NEW = 2131034737;
			
			// aapt resource value: 0x7f050272
			public const int wxDownloadCancelled = 2131034738;
			
			// aapt resource value: 0x7f050273
			public const int wxDownloadContents = 2131034739;
			
			// aapt resource value: 0x7f050274
			public const int wxDownloadFailed = 2131034740;
			
			// aapt resource value: 0x7f050275
			public const int wxDownloadTitle = 2131034741;
			
			// aapt resource value: 0x7f050276
			public const int wxDownloadUnknown = 2131034742;
			
			// aapt resource value: 0x7f05005d
			public const int wximage_download = 2131034205;
			
			// aapt resource value: 0x7f050277
			public const int WXIMAGES_DATAREPRESENTSFILEPATH = 2131034743;
			
			// aapt resource value: 0x7f050278
			public const int WXIMAGES_DELETE_MESSAGE = 2131034744;
			
			// aapt resource value: 0x7f050279
			public const int WXIMAGES_DELETE_TITLE = 2131034745;
			
			// aapt resource value: 0x7f05027a
			public const int wximagesDef = 2131034746;
			
			// aapt resource value: 0x7f05003f
			public const int wxlinkitem = 2131034175;
			
			// aapt resource value: 0x7f05005a
			public const int wxlinks_detail = 2131034202;
			
			// aapt resource value: 0x7f05027b
			public const int wxlinksfolder = 2131034747;
			
			// aapt resource value: 0x7f05027c
			public const int wxlinksfolderdefaultvalue = 2131034748;
			
			// aapt resource value: 0x7f05027d
			public const int WXMENU_SELECTION_EXTRA = 2131034749;
			
			// aapt resource value: 0x7f05003e
			public const int wxmenuoption = 2131034174;
			
			// aapt resource value: 0x7f05027e
			public const int YES = 2131034750;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
		
		public class Style
		{
			
			// aapt resource value: 0x7f070007
			public const int ButtonOverlayLeft = 2131165191;
			
			// aapt resource value: 0x7f070008
			public const int ButtonOverlayLeftSmall = 2131165192;
			
			// aapt resource value: 0x7f070009
			public const int ButtonOverlayRight = 2131165193;
			
			// aapt resource value: 0x7f07000a
			public const int ButtonOverlayRightSmall = 2131165194;
			
			// aapt resource value: 0x7f07000b
			public const int EFBDialog = 2131165195;
			
			// aapt resource value: 0x7f070017
			public const int MapAircraft = 2131165207;
			
			// aapt resource value: 0x7f070003
			public const int MapButtonsLeft = 2131165187;
			
			// aapt resource value: 0x7f070004
			public const int MapButtonsLeftSmall = 2131165188;
			
			// aapt resource value: 0x7f070005
			public const int MapButtonsRight = 2131165189;
			
			// aapt resource value: 0x7f070006
			public const int MapButtonsRightSmall = 2131165190;
			
			// aapt resource value: 0x7f070016
			public const int MapCompass = 2131165206;
			
			// aapt resource value: 0x7f07000c
			public const int MapHud = 2131165196;
			
			// aapt resource value: 0x7f070011
			public const int MapHud_Child = 2131165201;
			
			// aapt resource value: 0x7f070015
			public const int MapHud_Child_LargeLand = 2131165205;
			
			// aapt resource value: 0x7f070014
			public const int MapHud_Child_LargePort = 2131165204;
			
			// aapt resource value: 0x7f070013
			public const int MapHud_Child_SmallLand = 2131165203;
			
			// aapt resource value: 0x7f070012
			public const int MapHud_Child_SmallPort = 2131165202;
			
			// aapt resource value: 0x7f070010
			public const int MapHud_LargeLand = 2131165200;
			
			// aapt resource value: 0x7f07000f
			public const int MapHud_LargePort = 2131165199;
			
			// aapt resource value: 0x7f07000e
			public const int MapHud_SmallLand = 2131165198;
			
			// aapt resource value: 0x7f07000d
			public const int MapHud_SmallPort = 2131165197;
			
			// aapt resource value: 0x7f070000
			public const int PDFConversionText = 2131165184;
			
			// aapt resource value: 0x7f070001
			public const int PDFConversionTextSmall = 2131165185;
			
			// aapt resource value: 0x7f070002
			public const int Theme_Splash = 2131165186;
			
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}
		
		public class Xml
		{
			
			// aapt resource value: 0x7f0b0000
			public const int MapDataNav = 2131427328;
			
			// aapt resource value: 0x7f0b0001
			public const int MapWeather = 2131427329;
			
			// aapt resource value: 0x7f0b0002
			public const int prefs_layout = 2131427330;
			
			static Xml()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml()
			{
			}
		}
	}
}
#pragma warning restore 1591
