// Stand-in for Microsoft SharePoint Server (Microsoft.SharePoint.dll), namespace Microsoft.SharePoint: lists and
// document libraries, their typed fields, items, files, folders and user custom actions, kept in memory.
// An item is a copy of its list row: its changes reach the list on Update(), as in SharePoint.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.SharePoint
{
    public enum SPBaseType
    {
        GenericList = 0,
        DocumentLibrary = 1
    }

    public enum SPListTemplateType
    {
        GenericList = 100,
        DocumentLibrary = 101
    }

    public class SPListCollection : IEnumerable<SPList>
    {
        private readonly List<SPList> lists;

        internal SPListCollection(List<SPList> lists)
        {
            this.lists = lists;
        }

        public SPList this[Guid uniqueID] => lists.FirstOrDefault(l => l.ID == uniqueID) ?? throw new ArgumentException("List does not exist. The page you selected contains a list that does not exist.");

        public SPList TryGetList(string listTitle)
        {
            return lists.FirstOrDefault(l => string.Equals(l.Title, listTitle, StringComparison.OrdinalIgnoreCase));
        }

        public IEnumerator<SPList> GetEnumerator() => lists.ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class SPList
    {
        private readonly List<Field> columns = new List<Field> { new Field("Title", "Title", "Text"), new Field("Created", "Created", "DateTime") };
        private readonly List<Row> rows = new List<Row>();
        private int lastId;

        internal SPList(Guid id, string webPath, string title, string url, SPBaseType baseType, SPListTemplateType baseTemplate, bool hidden)
        {
            ID = id;
            Title = title;
            Url = url;
            BaseType = baseType;
            BaseTemplate = baseTemplate;
            Hidden = hidden;
            RootFolder = new SPFolder(url.Split('/').Last(), SiteData.Combine(webPath, url));
        }

        /// <summary>The list's URL relative to its web, e.g. "Documents" or "Lists/DocuSignStatuses".</summary>
        internal string Url { get; }

        internal Guid ID { get; }

        public string Title { get; }

        public SPBaseType BaseType { get; }

        public SPListTemplateType BaseTemplate { get; }

        public bool Hidden { get; }

        public SPFolder RootFolder { get; }

        public SPUserCustomActionCollection UserCustomActions { get; } = new SPUserCustomActionCollection();

        public string DefaultViewUrl => RootFolder.ServerRelativeUrl + (BaseType == SPBaseType.DocumentLibrary ? "/Forms/AllItems.aspx" : "/AllItems.aspx");

        public int ItemCount
        {
            get
            {
                lock (rows)
                {
                    return rows.Count;
                }
            }
        }

        public SPListItemCollection Items => GetItems();

        /// <summary>All items, each a copy of its row (the stand-in loads every field).</summary>
        public SPListItemCollection GetItems(params string[] fields)
        {
            lock (rows)
            {
                return new SPListItemCollection(rows.Select(r => new SPListItem(this, r)).ToList());
            }
        }

        public SPListItem GetItemById(int id)
        {
            lock (rows)
            {
                Row row = rows.FirstOrDefault(r => r.Id == id) ?? throw new ArgumentException("Item does not exist. It may have been deleted by another user.");
                return new SPListItem(this, row);
            }
        }

        /// <summary>A new item; it is in the list once updated.</summary>
        public SPListItem AddItem()
        {
            return new SPListItem(this, null);
        }

        internal Field GetField(string name)
        {
            return columns.FirstOrDefault(f => f.DisplayName == name) ?? columns.FirstOrDefault(f => f.InternalName == name)
                ?? throw new ArgumentException("Column '" + name + "' does not exist. It may have been deleted by another user.");
        }

        internal Row Save(Row row, Dictionary<string, object> values)
        {
            lock (rows)
            {
                if (row == null)
                {
                    row = new Row { Id = ++lastId };
                    // Only Created is stamped, only on a new row, and only when it is not already
                    // set. SharePoint also fills Modified, Author and Editor whenever an item is
                    // updated.
                    if (!values.ContainsKey("Created"))
                    {
                        values["Created"] = DateTime.Now;
                    }
                    rows.Add(row);
                }
                row.Values = new Dictionary<string, object>(values);
                return row;
            }
        }

        internal void Delete(Row row)
        {
            lock (rows)
            {
                rows.Remove(row);
            }
        }

        internal static SPList Parse(XElement list, string webPath)
        {
            string title = (string)list.Attribute("Title");
            bool library = (string)list.Attribute("Type") == "DocumentLibrary";
            string url = (string)list.Attribute("Url") ?? (library ? string.Empty : "Lists/") + title.Replace(" ", string.Empty);
            var result = new SPList((Guid?)list.Attribute("Id") ?? Guid.NewGuid(), webPath, title, url,
                library ? SPBaseType.DocumentLibrary : SPBaseType.GenericList,
                library ? SPListTemplateType.DocumentLibrary : SPListTemplateType.GenericList,
                SiteData.Flag(list, "Hidden"));
            result.AddFields(list);
            result.AddContent(list);
            return result;
        }

        /// <summary>Adds the fields of every Fields element under the root (a Schema.xml's MetaData/Fields, or a farm file list's Fields).</summary>
        internal void AddFields(XElement root)
        {
            foreach (XElement field in SiteData.Children(root.Descendants(), "Fields").SelectMany(f => SiteData.Children(f.Elements(), "Field")))
            {
                string name = (string)field.Attribute("Name");
                columns.RemoveAll(c => c.InternalName == name);
                columns.Add(new Field(name, (string)field.Attribute("DisplayName") ?? name, (string)field.Attribute("Type") ?? "Text"));
            }
        }

        /// <summary>Adds an item for each Row (its Field elements set by name) and each File (a library item with that file) under the element.</summary>
        internal void AddContent(XElement element)
        {
            foreach (XElement row in SiteData.Children(element.Descendants(), "Row"))
            {
                SPListItem item = AddItem();
                foreach (XElement field in SiteData.Children(row.Elements(), "Field"))
                {
                    item[(string)field.Attribute("Name")] = field.Value;
                }
                item.Update();
            }
            foreach (XElement file in SiteData.Children(element.Elements(), "File"))
            {
                string name = (string)file.Attribute("Name");
                SPListItem item = AddItem();
                item.Update();
                item.Row.File = new SPFile(name, Encoding.UTF8.GetBytes(file.Value));
            }
        }
    }

    public class SPListItemCollection : ReadOnlyCollection<SPListItem>
    {
        internal SPListItemCollection(IList<SPListItem> items)
            : base(items)
        {
        }
    }

    public class SPListItem
    {
        private readonly SPList list;
        private readonly Dictionary<string, object> values;

        internal SPListItem(SPList list, Row row)
        {
            this.list = list;
            Row = row;
            values = row == null ? new Dictionary<string, object>() : new Dictionary<string, object>(row.Values);
        }

        internal Row Row { get; private set; }

        /// <summary>The item's file in a document library; null for a list item.</summary>
        public SPFile File => Row?.File;

        /// <summary>The field's value by display or internal name (null when unset); set converts to the field's type.</summary>
        public object this[string fieldName]
        {
            get
            {
                values.TryGetValue(list.GetField(fieldName).InternalName, out object value);
                return value;
            }
            set
            {
                Field field = list.GetField(fieldName);
                values[field.InternalName] = field.Convert(value);
            }
        }

        public void Update()
        {
            Row = list.Save(Row, values);
        }

        public void Delete()
        {
            list.Delete(Row);
        }
    }

    public class SPFile
    {
        private readonly byte[] content;

        internal SPFile(string name, byte[] content)
        {
            Name = name;
            this.content = content;
        }

        public string Name { get; }

        public byte[] OpenBinary() => (byte[])content.Clone();
    }

    public class SPFolder
    {
        internal SPFolder(string name, string serverRelativeUrl)
        {
            Name = name;
            ServerRelativeUrl = serverRelativeUrl;
        }

        public string Name { get; }

        public string ServerRelativeUrl { get; }

        /// <summary>The folder's property bag; the stand-in keeps it as set.</summary>
        public Hashtable Properties { get; } = new Hashtable();

        /// <summary>
        /// The stub saves nothing here, because Properties already holds every value as it is set.
        /// In SharePoint, property bag changes are written to the database only by Update.
        /// </summary>
        public void Update()
        {
        }
    }

    public class SPFolderCollection : ReadOnlyCollection<SPFolder>
    {
        internal SPFolderCollection(IList<SPFolder> folders)
            : base(folders)
        {
        }
    }

    public class SPUserCustomActionCollection : IEnumerable<SPUserCustomAction>
    {
        internal readonly List<SPUserCustomAction> Actions = new List<SPUserCustomAction>();

        /// <summary>A new custom action; it is in the collection once updated.</summary>
        public SPUserCustomAction Add() => new SPUserCustomAction(this);

        public SPUserCustomAction this[Guid id] => Actions.FirstOrDefault(a => a.Id == id) ?? throw new ArgumentException("The custom action " + id + " does not exist.");

        public IEnumerator<SPUserCustomAction> GetEnumerator() => Actions.ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class SPUserCustomAction
    {
        private readonly SPUserCustomActionCollection collection;

        internal SPUserCustomAction(SPUserCustomActionCollection collection)
        {
            this.collection = collection;
        }

        public Guid Id { get; } = Guid.NewGuid();

        public string Title { get; set; }

        public string Description { get; set; }

        public string Location { get; set; }

        public int Sequence { get; set; }

        public string CommandUIExtension { get; set; }

        public string ImageUrl { get; set; }

        public string Url { get; set; }

        public void Update()
        {
            if (!collection.Actions.Contains(this))
            {
                collection.Actions.Add(this);
            }
        }

        public void Delete()
        {
            collection.Actions.Remove(this);
        }
    }

    /// <summary>A stored list row: its values by internal field name, and its file in a library.</summary>
    internal class Row
    {
        internal int Id;
        internal Dictionary<string, object> Values = new Dictionary<string, object>();
        internal SPFile File;
    }

    /// <summary>A list field: names and SharePoint type (Text, Note, Boolean, Integer, Number, DateTime, ...).</summary>
    internal class Field
    {
        internal Field(string internalName, string displayName, string type)
        {
            InternalName = internalName;
            DisplayName = displayName;
            Type = type;
        }

        internal string InternalName { get; }

        internal string DisplayName { get; }

        internal string Type { get; }

        /// <summary>The value as the field's type stores it: bool, int, double, DateTime or string; null or "" (for non-text) is null.</summary>
        internal object Convert(object value)
        {
            if (value == null || (value as string == string.Empty && Type != "Text" && Type != "Note"))
            {
                return null;
            }
            try
            {
                switch (Type)
                {
                    case "Boolean":
                        string text = value as string;
                        return text == null ? System.Convert.ToBoolean(value, CultureInfo.InvariantCulture) : text == "1" || (text != "0" && bool.Parse(text));
                    case "Integer":
                        return System.Convert.ToInt32(value, CultureInfo.InvariantCulture);
                    case "Number":
                        return System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
                    case "DateTime":
                        return System.Convert.ToDateTime(value, CultureInfo.InvariantCulture);
                    default:
                        return System.Convert.ToString(value, CultureInfo.InvariantCulture);
                }
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                throw new ArgumentException("Invalid data has been used to update the list item. The field you are trying to update may be read only.", e);
            }
        }
    }
}
