using System;
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.Exporters
{
    /// <summary>
    /// Simple table item with name and value properties.
    /// </summary>
    public class TableRowItem
    {
        public object Key { get; set; }
        public object Value { get; set; }

        public TableRowItem(object name, object value)
        {
            Key = name;
            Value = value;
        }

        public override string ToString()
        {
            return $"{Key} : {Value}";
        }
    }

    /// <summary>
    /// Table row for building html tables.
    /// </summary>
    public class TableRow : IEnumerable<TableRowItem>
    {
        /// <summary>
        /// The field is set here and again in the constructor, so it is never null in the shown
        /// code; IsEmpty still checks for null.
        /// </summary>
        private List<TableRowItem> items = new List<TableRowItem>();
        public bool IsEmpty
        {
            get
            {
                if (items == null || items.Count == 0) return true;
                return false;
            }
        }    

        public TableRow()
        {
            items = new List<TableRowItem>();
        }

        /// <summary>
        /// Index checks are left to List, so an index outside the row throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public TableRowItem this[int index]
        {
            get => items[index];
            set => items[index] = value;
        }

        /// <summary>
        /// Adds an item to the table row.
        /// </summary>
        public TableRow Add(object name, object value)
        {
            items.Add(new TableRowItem(name, value));
            return this;
        }
        /// <summary>
        /// Adds an item that has only a value.
        /// </summary>
        public TableRow Add(object value)
        {
            return Add(new TableRowItem(null, value));
        }

        /// <summary>
        /// Adds an item to the table row.
        /// </summary>
        public TableRow Add(TableRowItem item)
        {
            items.Add(item);
            return this;
        }

        public TableRow AddRange(IEnumerable<TableRowItem> items)
        {
            this.items.AddRange(items);
            return this;
        }

        /// <summary>
        /// Adds all items to the table row.
        /// </summary>
        public TableRow AddRange(TableRow row)
        {
            // Copies the other row's item references, not the items, so both rows share the same
            // TableRowItem objects.
            items.AddRange(row.items);
            return this;
        }

        /// <summary>
        /// Adds an item if a condition is true.
        /// </summary>
        public TableRow AddIf(bool condition, string name, object value)
        {
            if (condition)
            {
                Add(name, value);
            }
            return this;
        }

        /// <summary>
        /// Adds an item if a condition is true.
        /// </summary>
        public TableRow AddIf(bool condition, TableRowItem item)
        {
            if (condition)
            {
                Add(item);
            }
            return this;
        }

        /// <summary>
        /// Adds the row to this row if a condition is true.
        /// </summary>
        public TableRow AddIf(bool condition, TableRow row)
        {
            if (condition)
            {
                AddRange(row);
            }
            return this;
        }

        public IEnumerator<TableRowItem> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Removes the last item 
        /// </summary>
        public TableRow RemoveLast()
        {
            // Throws ArgumentOutOfRangeException on an empty row, because the index becomes -1.
            items.RemoveAt(items.Count - 1);
            return this;
        }

        /// <summary>
        /// New list, shared items: changing Key or Value through one row shows in the clone.
        /// </summary>
        public TableRow ShallowClone()
        {
            return new TableRow().AddRange(this);
        }

        public override string ToString()
        {
            return string.Join(", ", items.Select(i => i.ToString()));
        }
    }

    /// <summary>
    /// Html table for visualizing data in reports.
    /// </summary>
    public class Table
    {
        List<TableRow> rows = new List<TableRow>();

        public Table()
        {
        }

        public bool IsEmpty
        {
            get
            {
                if (rows.Count == 0) return true;
                // Only the first row is checked, so a table whose first row is empty counts as
                // empty even if later rows hold items.
                if (rows[0] == null || rows[0].IsEmpty) return true;
                return false;
            }
        }
        public IReadOnlyList<TableRow> Rows => rows;

        public Table AddRow(TableRow row)
        {
            rows.Add(row);
            return this;
        }

        /// <summary>
        /// The row is added after the callback returns, so an exception inside the callback adds
        /// nothing.
        /// </summary>
        public Table AddRow(Action<TableRow> configureRow)
        {
            var row = new TableRow();
            configureRow.Invoke(row);
            return AddRow(row);
        }

        public Table AddRows(IEnumerable<TableRow> rows)
        {
            foreach (var row in rows)
            {
                AddRow(row);
            }
            return this;
        }

        public Table AddRowEmpty()
        {
            rows.Add(new TableRow());
            return this;
        }

        public void Clear()
        {
            rows.Clear();
        }
    }
}
