/*
 * Page base class whose BLL property creates one B through Activator on first access and returns
 * that same instance afterwards.
 */
using System;
using System.Web;

namespace Zenberex.VCS_SAAS.Common
{
    public class BasePage<B> : BasePage
    {
        private B _bll;
        public B BLL
        {
            get
            {
                if (_bll == null)
                {
                    _bll = Activator.CreateInstance<B>();
                }
                return _bll;
            }
        }
    }
}
