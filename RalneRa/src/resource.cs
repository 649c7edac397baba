#pragma warning disable 1591

namespace RalneRa
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		public static void UpdateIdValues()
		{
		}
		
		public class Attribute
		{
			
			// aapt resource value: 0x7f010000
			public const int adSize = 2130771968;
			
			// aapt resource value: 0x7f010001
			public const int adSizes = 2130771969;
			
			// aapt resource value: 0x7f010002
			public const int adUnitId = 2130771970;
			
			// aapt resource value: 0x7f010003
			public const int buttonSize = 2130771971;
			
			// aapt resource value: 0x7f010004
			public const int circleCrop = 2130771972;
			
			// aapt resource value: 0x7f010005
			public const int colorScheme = 2130771973;
			
			// aapt resource value: 0x7f010006
			public const int imageAspectRatio = 2130771974;
			
			// aapt resource value: 0x7f010007
			public const int imageAspectRatioAdjust = 2130771975;
			
			// aapt resource value: 0x7f010008
			public const int scopeUris = 2130771976;
			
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
			
			// aapt resource value: 0x7f020000
			public const int common_google_signin_btn_text_dark = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int common_google_signin_btn_text_dark_default = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int common_google_signin_btn_text_dark_disabled = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int common_google_signin_btn_text_dark_focused = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int common_google_signin_btn_text_dark_pressed = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int common_google_signin_btn_text_light = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int common_google_signin_btn_text_light_default = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int common_google_signin_btn_text_light_disabled = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int common_google_signin_btn_text_light_focused = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int common_google_signin_btn_text_light_pressed = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int common_google_signin_btn_tint = 2130837514;
			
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
			
			// aapt resource value: 0x7f030000
			public const int common_full_open_on_phone = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int common_google_signin_btn_icon_dark = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int common_google_signin_btn_icon_dark_focused = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int common_google_signin_btn_icon_dark_normal = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int common_google_signin_btn_icon_dark_normal_background = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int common_google_signin_btn_icon_disabled = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int common_google_signin_btn_icon_light = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int common_google_signin_btn_icon_light_focused = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int common_google_signin_btn_icon_light_normal = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int common_google_signin_btn_icon_light_normal_background = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int common_google_signin_btn_text_dark = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int common_google_signin_btn_text_dark_focused = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int common_google_signin_btn_text_dark_normal = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int common_google_signin_btn_text_dark_normal_background = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int common_google_signin_btn_text_disabled = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int common_google_signin_btn_text_light = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int common_google_signin_btn_text_light_focused = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int common_google_signin_btn_text_light_normal = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int common_google_signin_btn_text_light_normal_background = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int googleg_disabled_color_18 = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int googleg_standard_color_18 = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int ic_launcher = 2130903061;
			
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
			
			// aapt resource value: 0x7f040000
			public const int adjust_height = 2130968576;
			
			// aapt resource value: 0x7f040001
			public const int adjust_width = 2130968577;
			
			// aapt resource value: 0x7f040002
			public const int auto = 2130968578;
			
			// aapt resource value: 0x7f040003
			public const int crash_reporting_present = 2130968579;
			
			// aapt resource value: 0x7f040004
			public const int dark = 2130968580;
			
			// aapt resource value: 0x7f040005
			public const int icon_only = 2130968581;
			
			// aapt resource value: 0x7f040006
			public const int light = 2130968582;
			
			// aapt resource value: 0x7f040007
			public const int none = 2130968583;
			
			// aapt resource value: 0x7f040008
			public const int standard = 2130968584;
			
			// aapt resource value: 0x7f040009
			public const int webView = 2130968585;
			
			// aapt resource value: 0x7f04000a
			public const int wide = 2130968586;
			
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
			
			// aapt resource value: 0x7f050000
			public const int google_play_services_version = 2131034112;
			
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
			
			// aapt resource value: 0x7f060000
			public const int Main = 2131099648;
			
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
			
			// aapt resource value: 0x7f070001
			public const int accept = 2131165185;
			
			// aapt resource value: 0x7f070000
			public const int ApplicationName = 2131165184;
			
			// aapt resource value: 0x7f070002
			public const int common_google_play_services_enable_button = 2131165186;
			
			// aapt resource value: 0x7f070003
			public const int common_google_play_services_enable_text = 2131165187;
			
			// aapt resource value: 0x7f070004
			public const int common_google_play_services_enable_title = 2131165188;
			
			// aapt resource value: 0x7f070005
			public const int common_google_play_services_install_button = 2131165189;
			
			// aapt resource value: 0x7f070006
			public const int common_google_play_services_install_text = 2131165190;
			
			// aapt resource value: 0x7f070007
			public const int common_google_play_services_install_title = 2131165191;
			
			// aapt resource value: 0x7f070008
			public const int common_google_play_services_notification_ticker = 2131165192;
			
			// aapt resource value: 0x7f070009
			public const int common_google_play_services_unknown_issue = 2131165193;
			
			// aapt resource value: 0x7f07000a
			public const int common_google_play_services_unsupported_text = 2131165194;
			
			// aapt resource value: 0x7f07000b
			public const int common_google_play_services_update_button = 2131165195;
			
			// aapt resource value: 0x7f07000c
			public const int common_google_play_services_update_text = 2131165196;
			
			// aapt resource value: 0x7f07000d
			public const int common_google_play_services_update_title = 2131165197;
			
			// aapt resource value: 0x7f07000e
			public const int common_google_play_services_updating_text = 2131165198;
			
			// aapt resource value: 0x7f07000f
			public const int common_google_play_services_wear_update_text = 2131165199;
			
			// aapt resource value: 0x7f070010
			public const int common_open_on_phone = 2131165200;
			
			// aapt resource value: 0x7f070011
			public const int common_signin_button_text = 2131165201;
			
			// aapt resource value: 0x7f070012
			public const int common_signin_button_text_long = 2131165202;
			
			// aapt resource value: 0x7f070013
			public const int create_calendar_message = 2131165203;
			
			// aapt resource value: 0x7f070014
			public const int create_calendar_title = 2131165204;
			
			// aapt resource value: 0x7f070015
			public const int debug_menu_ad_information = 2131165205;
			
			// aapt resource value: 0x7f070016
			public const int debug_menu_creative_preview = 2131165206;
			
			// aapt resource value: 0x7f070017
			public const int debug_menu_title = 2131165207;
			
			// aapt resource value: 0x7f070018
			public const int debug_menu_troubleshooting = 2131165208;
			
			// aapt resource value: 0x7f070019
			public const int decline = 2131165209;
			
			// aapt resource value: 0x7f07001a
			public const int store_picture_message = 2131165210;
			
			// aapt resource value: 0x7f07001b
			public const int store_picture_title = 2131165211;
			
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
			
			// aapt resource value: 0x7f080000
			public const int MyTheme = 2131230720;
			
			// aapt resource value: 0x7f080001
			public const int MyTheme_Base = 2131230721;
			
			// aapt resource value: 0x7f080002
			public const int Theme_IAPTheme = 2131230722;
			
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}
		
		public class Styleable
		{
			
			// aapt resource value: { 0x7f010000, 0x7f010001, 0x7f010002 }
			public static int[] AdsAttrs = new int[] {
					2130771968,
					2130771969,
					2130771970};
			
			// aapt resource value: 0
			public const int AdsAttrs_adSize = 0;
			
			// aapt resource value: 1
			public const int AdsAttrs_adSizes = 1;
			
			// aapt resource value: 2
			public const int AdsAttrs_adUnitId = 2;
			
			// aapt resource value: { 0x7f010004, 0x7f010006, 0x7f010007 }
			public static int[] LoadingImageView = new int[] {
					2130771972,
					2130771974,
					2130771975};
			
			// aapt resource value: 0
			public const int LoadingImageView_circleCrop = 0;
			
			// aapt resource value: 1
			public const int LoadingImageView_imageAspectRatio = 1;
			
			// aapt resource value: 2
			public const int LoadingImageView_imageAspectRatioAdjust = 2;
			
			// aapt resource value: { 0x7f010003, 0x7f010005, 0x7f010008 }
			public static int[] SignInButton = new int[] {
					2130771971,
					2130771973,
					2130771976};
			
			// aapt resource value: 0
			public const int SignInButton_buttonSize = 0;
			
			// aapt resource value: 1
			public const int SignInButton_colorScheme = 1;
			
			// aapt resource value: 2
			public const int SignInButton_scopeUris = 2;
			
			static Styleable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable()
			{
			}
		}
	}
}
#pragma warning restore 1591
