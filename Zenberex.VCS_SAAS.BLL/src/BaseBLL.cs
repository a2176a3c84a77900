/*
 * Base for business classes that lazily builds one Oracle data-access object and one logger per
 * instance, choosing a tenant-specific connection when a positive rent id was given to the
 * constructor.
 */
using XFrame.Data;
using Zenberex.VCS_SAAS.DAL;

namespace Zenberex.VCS_SAAS.BLL
{
    public abstract class BaseBLL
    {
        #region Properties

        private OracleDataAccess _oda;
        protected OracleDataAccess ODA
        {
            get
            {
                if (_oda == null)
                {
                    // Example: a rent id of 12 selects CreateDataAccess(12, 1), while the default
                    // -1, or 0, falls back to the parameterless factory.
                    if (_rentId > 0)
                    {
                        _oda = OracleDataAccess.CreateDataAccess(_rentId, 1);
                    }
                    else
                    {
                        _oda = OracleDataAccess.CreateDataAccess();
                    }
                }

                return _oda;
            }
        }

        private int _rentId = -1;
        public BaseBLL()
        {
        }

        public BaseBLL(int rentId)
        {
            _rentId = rentId;
        }

        private JLogger _log;
        public JLogger Log
        {
            get
            {
                if (_log == null)
                {
                    // GetType() gives the runtime subclass type, not BaseBLL, to the logger.
                    _log = new JLogger(GetType());
                }
                return _log;
            }
        }

        #endregion
    }
}
