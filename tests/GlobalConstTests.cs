/*
 * Tests the comma-separated model-name lists that GlobalConst exposes as public static string
 * fields, checking each the way a caller would: a model counts only when it equals one whole entry
 * after a split on commas. Spot checks pin which named models each list holds or leaves out.
 * Reflection enforces one format on every field. A table requires each combined list to contain
 * every entry of the lists it is built from.
 */
using System.Reflection;
using BRITETO.Printer;

public class GlobalConstTests
{
    // A caller's check: the exact model name is one whole entry of the list.
    static bool Holds(string list, string model) => list.Split(',').Contains(model);

    /// <summary>
    /// The format test casts each field found here to string and calls EndsWith on it, so every
    /// public static field must be a non-null string or that test throws.
    /// </summary>
    static IEnumerable<FieldInfo> Lists() =>
        typeof(GlobalConst).GetFields(BindingFlags.Public | BindingFlags.Static);

    [Fact]
    public void AllPrinterHoldsOddlySpelledNamesAsSingleEntries()
    {
        Assert.True(Holds(GlobalConst.AllPrinter, "ZUMA 310D"));
        Assert.True(Holds(GlobalConst.AllPrinter, "PPTII-A(ETH)"));
        Assert.True(Holds(GlobalConst.AllPrinter, "京麦S2"));
        // A name cut off at its space is rejected even though it begins a listed entry, which
        // proves that matching is by whole entry, not by substring.
        Assert.False(Holds(GlobalConst.AllPrinter, "ZUMA"));
    }

    [Fact]
    public void ModelTraits()
    {
        Assert.True(Holds(GlobalConst.HaveCuter, "ZUMA 310D"));
        Assert.False(Holds(GlobalConst.HaveCuter, "HD58"));
        Assert.True(Holds(GlobalConst.CutCMD_K144HSO, "K144HS0"));
        Assert.True(Holds(GlobalConst.Use58mm, "HD58"));
        Assert.False(Holds(GlobalConst.Use58mm, "HD80"));
        Assert.True(Holds(GlobalConst.DPI300, "KM-118S"));
        // These two names differ only by a trailing letter; the shorter one must not be matched
        // through the longer entry.
        Assert.False(Holds(GlobalConst.DPI300, "KM-118"));
    }

    [Fact]
    public void ParameterSettingTemplate()
    {
        Assert.True(Holds(GlobalConst.LPG4_ParameterSetting, "京麦S2"));
        // The two parameter-setting templates share models out between them: this model is absent
        // from the first list and present in the no-Ethernet one.
        Assert.False(Holds(GlobalConst.LPG4_ParameterSetting, "BEST G42D"));
        Assert.True(Holds(GlobalConst.LPG4_NoEthernet_ParameterSetting, "BEST G42D"));
    }

    [Fact]
    public void ProtocolFamily()
    {
        Assert.True(Holds(GlobalConst.MPT8_Serial, "MPT8"));
        Assert.False(Holds(GlobalConst.MPT8_Serial, "MPT-II"));
        Assert.True(Holds(GlobalConst.LPT_Read_Support_Series, "MAX 58"));
        Assert.True(Holds(GlobalConst.LPT_Read_Support_Series, "TP806"));
        Assert.False(Holds(GlobalConst.LPT_Read_Support_Series, "HD58"));
    }

    [Fact]
    public void ToolFunctions()
    {
        Assert.True(Holds(GlobalConst.IsbtnFactorySetting, "DL-801P"));
        Assert.True(Holds(GlobalConst.IsbtnFactorySetting, "TP806"));
        Assert.False(Holds(GlobalConst.IsbtnFactorySetting, "MPT8"));
        Assert.True(Holds(GlobalConst.HLP_IsbtnTempletManage, "HM-Z3"));
        Assert.False(Holds(GlobalConst.HLP_NIsbtnParameterSetting, "HD58"));
    }

    [Fact]
    public void CodePageCommandSet()
    {
        Assert.True(Holds(GlobalConst.ESC_PrinterList, "TP806"));
        Assert.False(Holds(GlobalConst.ESC_PrinterList, "HD58"));
        Assert.True(Holds(GlobalConst.TSPL_PrinterList, "HD58"));
        Assert.True(Holds(GlobalConst.CPCL_PrinterList, "HM-T300"));
        Assert.True(Holds(GlobalConst.ZPL_PrinterList, "HLP106S-E"));
        Assert.False(Holds(GlobalConst.ZPL_PrinterList, "HLP106S"));
    }

    [Fact]
    public void BarcodeSupport()
    {
        Assert.True(Holds(GlobalConst.CapPDF417, "ZUMA 310D"));
        Assert.False(Holds(GlobalConst.CapPDF417, "HD58"));
        Assert.True(Holds(GlobalConst.NCapQRCode, "MPT8"));
        Assert.False(Holds(GlobalConst.NCapQRCode, "TP806"));
    }

    [Fact]
    public void FirmwareUpdate()
    {
        Assert.True(Holds(GlobalConst.DFU_Command, "HD58"));
        Assert.False(Holds(GlobalConst.DFU_Command, "MPD2"));
        // This model is kept out of DFU_Command but held by DFU_Command_NoCall, and the two checks
        // together pin which list it sits in.
        Assert.True(Holds(GlobalConst.DFU_Command_NoCall, "MPD2"));
        Assert.True(Holds(GlobalConst.DFU_HT100Mode, "HT100"));
        Assert.True(Holds(GlobalConst.DFU_YModem, "K144HS0"));
        // The held and rejected names differ in one character, a digit zero against a letter O, so
        // lists must keep the exact spelling.
        Assert.False(Holds(GlobalConst.DFU_YModem, "K144HSO"));
    }

    [Fact]
    public void EveryListIsEmptyOrEndsWithComma()
    {
        foreach (var field in Lists())
        {
            var list = (string)field.GetValue(null)!;
            // A trailing comma means another list concatenated after this one cannot fuse its
            // first entry onto this one's last; the field name is the failure message so the bad
            // list is identified.
            Assert.True(list == "" || list.EndsWith(","), field.Name);
        }
    }

    [Fact]
    public void JoinedListsHoldEveryEntryOfTheirParts()
    {
        // Each row pairs a combined list with its part lists; only containment is checked, so the
        // combined list may hold extra models.
        var joins = new (string Joined, string[] Parts)[]
        {
            (GlobalConst.LPT_Read_Support_Series, new[] { GlobalConst.TP_Serial }),
            (GlobalConst.NIsbtnHardwareInfo, new[] { GlobalConst.HLP106_Serial }),
            (GlobalConst.IsbtnFactorySetting, new[] { GlobalConst.Deli_POS, GlobalConst.TP_Serial }),
            (GlobalConst.IsbtnParameterSetting, new[] { GlobalConst.Deli_POS, GlobalConst.SM_S }),
            (GlobalConst.CodepageSave, new[] { GlobalConst.SM_S, GlobalConst.Deli_POS }),
            (GlobalConst.NIsbtnCodePageTest, new[] { GlobalConst.Deli_POS }),
            (GlobalConst.IsbtnSetPaperWidth, new[] { GlobalConst.TP_Serial }),
            (GlobalConst.Isbtn2DCodeTest, new[] { GlobalConst.TP_Serial_No805L }),
            (GlobalConst.IsbtnU, new[] { GlobalConst.LPQ_Serial }),
            (GlobalConst.TSC_GetJourney_Command, new[] { GlobalConst.HLP106_Serial, GlobalConst.LPQ_Serial }),
            (GlobalConst.TSC_GetVersion_Command, new[] { GlobalConst.HLP106_Serial, GlobalConst.LPQ_Serial }),
            (GlobalConst.DFU_Command, new[] { GlobalConst.TP_Serial, GlobalConst.LPQ_Serial }),
            (GlobalConst.IsbtnStandby, new[] { GlobalConst.EII_ParameterSetting }),
            (GlobalConst.IsbtnUSBSetting, new[] { GlobalConst.TP_Serial }),
            (GlobalConst.IsbtnSetManufactureID, new[] { GlobalConst.StarProtocol }),
            (GlobalConst.IsbtnSetSecretKey, new[] { GlobalConst.LPQ_Serial }),
            (GlobalConst.HLP_NIsbtnStartLearn, new[] { GlobalConst.LPQ_Serial }),
            (GlobalConst.NIsbtnDFU, new[] { GlobalConst.Deli_POS }),
            (GlobalConst.IsbtnPrintConfigCKSum, new[] { GlobalConst.TP_Serial_No805L }),
            (GlobalConst.DFU_HT100Mode, new[] { GlobalConst.IsGDS }),
        };
        // RemoveEmptyEntries drops the empty piece after each trailing comma, so only real model
        // names are asserted, each one serving as its own failure message.
        foreach (var (joined, parts) in joins)
            foreach (var model in parts.SelectMany(p => p.Split(',', StringSplitOptions.RemoveEmptyEntries)))
                Assert.True(Holds(joined, model), model);
    }

    [Fact]
    public void EveryCutterModelIsSpelledAsInAllPrinter()
    {
        // A cutter model spelled even slightly differently from its AllPrinter entry would fail
        // here, because Holds needs an exact whole-entry match.
        foreach (var model in GlobalConst.HaveCuter.Split(',', StringSplitOptions.RemoveEmptyEntries))
            Assert.True(Holds(GlobalConst.AllPrinter, model), model);
    }
}
