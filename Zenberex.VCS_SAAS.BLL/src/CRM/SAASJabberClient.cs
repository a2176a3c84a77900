/*
 * Declares an internal class whose only member is an empty constructor.
 */
namespace Zenberex.VCS_SAAS.BLL.CRM
{
  internal  class SAASJabberClient
    {
        public SAASJabberClient()
        {
        }


    }
}
