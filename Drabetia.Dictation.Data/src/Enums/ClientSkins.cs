/*
 * Lists the selectable client skins, numbered 0 to 37 with no gaps. Each member carries a fixed
 * Description text and a LocalizedDisplayName resource key, and the enum names a localizing type
 * converter tied to the Resources class.
 */
using System.ComponentModel;
using Drabetia.Dictation.Core.Globalization;
using Drabetia.Dictation.Data.Properties;

namespace Drabetia.Dictation.Data.Enums
{
	[TypeConverter(typeof(LocalizableEnumConverter))]
	[ResourcesAttribute(typeof(Resources))]
	public enum ClientSkins
	{
		/// <summary>
		/// Blue is zero, so a default or unset ClientSkins value selects Blue.
		/// </summary>
		[Description("Blue")]
		[LocalizedDisplayName("SkinsBlue")]
		Blue = 0,
		/// <summary>
		/// Each display-name key is the text Skins followed by the member name, for example
		/// SkinsLilian for Lilian; keeping that pattern keeps new keys predictable.
		/// </summary>
		[Description("Lilian")]
		[LocalizedDisplayName("SkinsLilian")]
		Lilian = 1,
		[Description("DevExpress Style")]
		[LocalizedDisplayName("SkinsDevExpressStyle")]
		DevExpressStyle = 2,
		[Description("Caramel")]
		[LocalizedDisplayName("SkinsCaramel")]
		Caramel = 3,
		[Description("Money Twins")]
		[LocalizedDisplayName("SkinsMoneyTwins")]
		MoneyTwins = 4,
		[Description("DevExpress Dark Style")]
		[LocalizedDisplayName("SkinsDevExpressDarkStyle")]
		DevExpressDarkStyle = 5,
		/// <summary>
		/// Description texts do not always just add spaces to the member name: iMaginary keeps its
		/// odd casing as is, while LondonLiquidSky becomes London Liquid Sky.
		/// </summary>
		[Description("iMaginary")]
		[LocalizedDisplayName("SkinsiMaginary")]
		iMaginary = 6,
		[Description("Black")]
		[LocalizedDisplayName("SkinsBlack")]
		Black = 7,
		[Description("Office 2007 Blue")]
		[LocalizedDisplayName("SkinsOffice2007Blue")]
		Office2007Blue = 8,
		[Description("Office 2007 Black")]
		[LocalizedDisplayName("SkinsOffice2007Black")]
		Office2007Black = 9,
		[Description("Office 2007 Silver")]
		[LocalizedDisplayName("SkinsOffice2007Silver")]
		Office2007Silver = 10,
		[Description("Office 2007 Green")]
		[LocalizedDisplayName("SkinsOffice2007Green")]
		Office2007Green = 11,
		[Description("Office 2007 Pink")]
		[LocalizedDisplayName("SkinsOffice2007Pink")]
		Office2007Pink = 12,
		[Description("Office 2010 Blue")]
		[LocalizedDisplayName("SkinsOffice2010Blue")]
		Office2010Blue = 13,
		[Description("Office 2010 Black")]
		[LocalizedDisplayName("SkinsOffice2010Black")]
		Office2010Black = 14,
		[Description("Office 2010 Silver")]
		[LocalizedDisplayName("SkinsOffice2010Silver")]
		Office2010Silver = 15,
		[Description("Coffee")]
		[LocalizedDisplayName("SkinsCoffee")]
		Coffee = 16,
		[Description("Liquid Sky")]
		[LocalizedDisplayName("SkinsLiquidSky")]
		LiquidSky = 17,
		[Description("London Liquid Sky")]
		[LocalizedDisplayName("SkinsLondonLiquidSky")]
		LondonLiquidSky = 18,
		[Description("Glass Oceans")]
		[LocalizedDisplayName("SkinsGlassOceans")]
		GlassOceans = 19,
		[Description("Stardust")]
		[LocalizedDisplayName("SkinsStardust")]
		Stardust = 20,
		/// <summary>
		/// Xmas2008Blue's Description splits the digits off as Xmas 2008 Blue, so Description text
		/// cannot be derived mechanically from member names.
		/// </summary>
		[Description("Xmas 2008 Blue")]
		[LocalizedDisplayName("SkinsXmas2008Blue")]
		Xmas2008Blue = 21,
		[Description("Valentine")]
		[LocalizedDisplayName("SkinsValentine")]
		Valentine = 22,
		[Description("McSkin")]
		[LocalizedDisplayName("SkinsMcSkin")]
		McSkin = 23,
		[Description("Summer 2008")]
		[LocalizedDisplayName("SkinsSummer2008")]
		Summer2008 = 24,
		[Description("Pumpkin")]
		[LocalizedDisplayName("SkinsPumpkin")]
		Pumpkin = 25,
		[Description("Dark Side")]
		[LocalizedDisplayName("SkinsDarkSide")]
		DarkSide = 26,
		[Description("Springtime")]
		[LocalizedDisplayName("SkinsSpringtime")]
		Springtime = 27,
		[Description("Darkroom")]
		[LocalizedDisplayName("SkinsDarkroom")]
		Darkroom = 28,
		[Description("Foggy")]
		[LocalizedDisplayName("SkinsFoggy")]
		Foggy = 29,
		[Description("High Contrast")]
		[LocalizedDisplayName("SkinsHighContrast")]
		HighContrast = 30,
		/// <summary>
		/// Enum.GetValues returns members in value order, which here matches the written order
		/// because each value is one more than the last.
		/// </summary>
		[Description("Seven")]
		[LocalizedDisplayName("SkinsSeven")]
		Seven = 31,
		[Description("Seven Classic")]
		[LocalizedDisplayName("SkinsSevenClassic")]
		SevenClassic = 32,
		[Description("Sharp")]
		[LocalizedDisplayName("SkinsSharp")]
		Sharp = 33,
		[Description("Sharp Plus")]
		[LocalizedDisplayName("SkinsSharpPlus")]
		SharpPlus = 34,
		[Description("The Asphalt World")]
		[LocalizedDisplayName("SkinsTheAsphaltWorld")]
		TheAsphaltWorld = 35,
		[Description("Blueprint")]
		[LocalizedDisplayName("SkinsBlueprint")]
		Blueprint = 36,
		/// <summary>
		/// Whiteprint holds the highest value, 37, so the next skin added would take 38, along with
		/// a key in the same Skins pattern and its own Description.
		/// </summary>
		[Description("Whiteprint")]
		[LocalizedDisplayName("SkinsWhiteprint")]
		Whiteprint = 37,
	}
}
