/*
 * Holds two integer counters as a serializable data contract; each property reads and writes its
 * backing field directly, so any int value, negatives included, is kept exactly as given.
 */
using System;
using System.Runtime.Serialization;

namespace Zenberex.BelreMex.Contract.Data
{
    [Serializable]
    [DataContract]
    public class ElapsedTime
    {
        private int checkElapsed;
        private int factElapsed;

        /// <summary>
        /// DataMember marks the property for DataContractSerializer, while the Serializable
        /// attribute lets field-based serializers write the private fields.
        /// </summary>
        [DataMember]
        public int CheckElapsed
        {
            get
            {
                return this.checkElapsed;
            }
            set
            {
                this.checkElapsed = value;
            }
        }

        [DataMember]
        public int FactElapsed
        {
            get
            {
                return this.factElapsed;
            }
            set
            {
                this.factElapsed = value;
            }
        }
    }
}
