/*
 * Holds plain get/set data for one node of a tree: two icon strings, a display name, a name, a
 * group flag and an integer article id, with the node's children nested in Children as more nodes
 * of the same type.
 */
namespace TelviLix
{
    using System.Collections.Generic;

    class PropertyNodeItem
    {
        private string icon;

        public string Icon
        {
          get { return icon; }
          set { icon = value; }
        }

        private string editIcon;

        public string EditIcon
        {
          get { return editIcon; }
          set { editIcon = value; }
        }

        private string displayName;

        public string DisplayName
        {
          get { return displayName; }
          set { displayName = value; }
        }

        private string name;

        public string Name
        {
          get { return name; }
          set { name = value; }
        }

        private bool isGroup;

        public bool IsGroup
        {
            get { return isGroup; }
            set { isGroup = value; }
        }

        private int articleId;

        public int ArticleId
        {
            get { return articleId; }
            set { articleId = value; }
        }

        private List<PropertyNodeItem> children;

        public List<PropertyNodeItem> Children
        {
            get { return children; }
            set { children = value; }
        }

        /// <summary>
        /// Starts each node with an empty child list, so Children is non-null unless a caller later
        /// assigns null through its setter.
        /// </summary>
        public PropertyNodeItem()
        {
            Children = new List<PropertyNodeItem>();
        }

    }
}
