/*
 * Lists the auto-parts cloud platform's products as integer codes 0 to 11, each tagged with a
 * Description attribute that holds its Chinese display name.
 */
using System.ComponentModel;
using XFrame.Util;

namespace BelreMex.Defines
{
    /// <summary>
    /// 汽配云旗下产品列表
    /// </summary>
    public enum BelreMexApp
    {
        /// <summary>
        /// NONE is 0, the value an uninitialized field of this enum holds; its description names
        /// the platform as a whole rather than one product.
        /// </summary>
        [Description("[汽配云平台产品]")]
        NONE = 0,

        [Description("云ERP")]
        TELBERO = 1,

        [Description("养车邦")]
        YANGCHEBANG = 2,

        [Description("云仓储")]
        STORAGE = 3,

        [Description("云分销")]
        DISTRIBUTION = 4,

        [Description("云物流")]
        LOGISTICS = 5,

        [Description("金融")]
        FINANCE = 6,

        [Description("首页")]
        INDEX = 7,

        [Description("云店铺")]
        SHOP = 8,

        [Description("淘汽配")]
        TAOQIPEI = 9,

        [Description("云采购")]
        PURCHASE = 10,

        [Description("供应商门户")]
        SUPPLIER = 11,
    }

}
