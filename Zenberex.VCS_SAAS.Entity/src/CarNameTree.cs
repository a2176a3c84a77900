/*
 * Builds a tree of named nodes that can be written out as JSON. CarNameTree owns the top-level
 * list, each CarNameTreeNode owns its own children, and ToString serializes the whole list
 * recursively through Children with Json.NET. Nodes come either from a data row or from a kind
 * string. Their nesting is only what callers add to Nodes or Children; ParentId is stored but
 * never used to link nodes here.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;

namespace Zenberex.VCS_SAAS.Entity
{
    /// <summary>名称树 / 车型树 (up_CarModel_search), written out as JSON</summary>
    public class CarNameTree
    {
        public CarNameTree()
        {
            Nodes = new List<CarNameTreeNode>();
        }

        public List<CarNameTreeNode> Nodes { get; private set; }

        public override string ToString()
        {
            // An empty tree serializes as []. Each node is written with the lower-case keys from
            // its JsonProperty attributes.
            return JsonConvert.SerializeObject(Nodes);
        }
    }

    public class CarNameTreeNode
    {
        /// <summary>A row of up_CarModel_search: id, parentid, name</summary>
        public CarNameTreeNode(DataRow dr)
        {
            // Convert.ToString turns a DBNull column into an empty string, so null columns give ""
            // rather than null. A column name that is absent from the row makes the indexer throw.
            Id = Convert.ToString(dr["id"]);
            ParentId = Convert.ToString(dr["parentid"]);
            Name = Convert.ToString(dr["name"]);
            Children = new List<CarNameTreeNode>();
        }

        /// <summary>A top node grouping the car models of one kind</summary>
        public CarNameTreeNode(string kind)
        {
            Id = kind;
            // ParentId is always "-1" and Name repeats the kind. For example, new
            // CarNameTreeNode("A") serializes as
            // {"id":"A","parentId":"-1","name":"A","children":[]}.
            ParentId = "-1";
            Name = kind;
            Children = new List<CarNameTreeNode>();
        }

        [JsonProperty("id")]
        public string Id { get; set; }
        [JsonProperty("parentId")]
        public string ParentId { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("children")]
        public List<CarNameTreeNode> Children { get; private set; }
    }
}
