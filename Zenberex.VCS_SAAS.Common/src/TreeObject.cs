/*
 * Plain data node for a tree. Each node has an id, display text, an icon class, a state, an
 * Attributes object and a list of child nodes, and the constructor starts that list empty so
 * children can be added at once. Attributes holds a level, a parent id and car type values, set
 * through its constructors.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Zenberex.VCS_SAAS.Common
{
    public class TreeObject
    {
        private int _id;
        private string _text;
        private string _iconCls;
        private string _state;
        private Attributes _attributes;
        private List<TreeObject> _clildren;
        #region Constructors
        #region TreeObject()
        public TreeObject()
        { 
            // Initialized through the property; attributes stays null until it is set.
            children = new List<TreeObject>();
        }
        #endregion
        #endregion


        #region Properties
        #region id
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        #endregion
        #region text
        public string text
        {
            get { return _text; }
            set { _text = value; }
        }

        #endregion
        #region iconCls
        public string iconCls
        {
            get { return _iconCls; }
            set { _iconCls = value; }
        }

        #endregion

        #region state
        public string state
        {
            get { return _state; }
            set { _state = value; }
        }
        #endregion
 
        #region attributes
        public Attributes attributes
        {
            get { return _attributes; }
            set { _attributes = value; }
        }

        #endregion
        #region children
        public List<TreeObject> children
        {
            // _clildren backs this property, and setting null replaces the list the constructor
            // created.
            get { return _clildren; }
            set { _clildren = value; }
        }

        #endregion
        #endregion


        /// <summary>
        /// DataContract makes DataContractSerializer write only DataMember members, so with that
        /// serializer only level is written, while parentid, cartype and carTypeVal are left out.
        /// </summary>
        [DataContract]
        public class Attributes
        {
            private string _level;
            private int _parentid;
            /// <summary>
            /// A public field rather than a property, and no constructor sets it.
            /// </summary>
            public int carTypeVal; //子节点的carType的值(删除作判断用)
            private string _cartype;
            #region level
            [DataMember]
            public string level
            {
                get { return _level; }
                set { _level = value; }
            }
            #endregion

            #region cartype
            public string cartype
            {
                get { return _cartype; }
                set { _cartype = value; }
            }

            #endregion
            #region parentid
            public int parentid
            {
                get { return _parentid; }
                set { _parentid = value; }
            }
            #endregion

            #region Attributes constructor
            /// <summary>
            /// There is no parameterless constructor. Each overload sets only the values it takes
            /// and leaves the others at null or 0.
            /// </summary>
            public Attributes(string level)
            {
                _level = level;
            }

            public Attributes(int parentid)
            {
                _parentid = parentid;
            }

            public Attributes(string level, int parentid)
            {
                _level = level;
                _parentid = parentid;
            }

            public Attributes(string level, int parentid, string cartype)
            {
                _level = level;
                _parentid = parentid;
                _cartype = cartype;
            }
            #endregion


        }
    }
}
