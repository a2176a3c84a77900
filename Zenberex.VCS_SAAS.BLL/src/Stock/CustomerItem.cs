/*
 * Holds a single customer id, set through the constructor or the CustomerId property; the default
 * constructor leaves it 0.
 */
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Stock
{
    public class CustomerItem
    {
        private int _customerId;

        public int CustomerId
        {
            get { return _customerId; }
            set { _customerId = value; }
        }

        public CustomerItem()
        {

        }

        public CustomerItem(int customerId)
        {
            this.CustomerId = customerId;
        }
    }
}
