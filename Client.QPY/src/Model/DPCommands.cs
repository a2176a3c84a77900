/*
 * Holds service action names as constants, so callers use a checked identifier instead of a
 * repeated literal. Code refers to the constant's name, but only its value is sent to the service.
 * Renaming a constant therefore leaves calls unchanged, while editing a value changes which action
 * the service runs. Values must match the service's names exactly, including case.
 */
namespace Client.QPY.Model
{
    /// <summary>
    /// 服务动作名(下划线前为服务类，如 PrintAction_GetPrintInfo 即 PrintAction.GetPrintInfo)
    /// </summary>
    public static class DPCommands
    {
        public const string GetBarCodeMaster = "GetBarCodeMaster";
        public const string GetBarCodeDetail = "GetBarCodeDetail";
        public const string BindsChainInFo = "BindsChainInFo";
        public const string GetLoginCheck = "GetLoginCheck";
        public const string GetLoginedUserByTokenForPrint = "GetLoginedUserByTokenForPrint";
        public const string GetRoute = "GetRoute";
        public const string GetAllStore = "GetAllStore";
        public const string GetReturnInfo = "GetReturnInfo";
        public const string PrintAction_GetPrintStyle = "PrintAction.GetPrintStyle";
        public const string PrintAction_GetPrintStyleList = "PrintAction.GetPrintStyleList";
        public const string PrintAction_PrintStyleOperation = "PrintAction.PrintStyleOperation";
        public const string PrintAction_GetPrintInfo = "PrintAction.GetPrintInfo";
        public const string PrintAction_GetPrintInfoByNew = "PrintAction.GetPrintInfoByNew";
        public const string PrintAction_GetPrintInfoByNewMethods = "PrintAction.GetPrintInfoByNewMethods";
        public const string PrintAction_GetPrintStyleDetail = "PrintAction.GetPrintStyleDetail";
        public const string ProductsAction_SearchProductsForPrint = "ProductsAction.SearchProductsForPrint";
        public const string AccountAction_GetPlatformDate = "AccountAction.GetPlatformDate";
    }
}
