/*
 * Describes a referenced table by name, alias and read/write mode, and lets subscribers react when
 * a table-class instance is built or a new one is added. The constructors chain so that the alias
 * defaults to the table name and the mode defaults to ReadWrite. Construction and AddNewClassTable
 * raise their events only when a handler is attached, and otherwise do nothing.
 */
using System;

namespace RepMetier
{
    public abstract class TRefTable
    {
        protected internal RepCommon.TypeRW TypeRW = RepCommon.TypeRW.ReadWrite;
        protected internal readonly string Table = "";
        protected internal string Alias = "";

        protected internal TypeInsWrite TypeInsWrite = TypeInsWrite.Normal;

        public event EventHandler<EventArgsConstruction> EvConstruction;
        public event EventHandler<EventArgsAddNewClassTable> EvAddNewClassTable;

        public class EventArgsConstruction : EventArgs
        {
            public readonly TClassTable Parent;

            public EventArgsConstruction(TClassTable Parent)
            {
                this.Parent = Parent;
            }
        }
        public class EventArgsAddNewClassTable : EventArgs
        {
            public readonly TClassTable ClassTable;
            public readonly object[] Champs;

            public EventArgsAddNewClassTable(TClassTable ClassTable, object[] Champs)
            {
                this.ClassTable = ClassTable;
                this.Champs = Champs;
            }
        }

        /// <summary>
        /// Being private, this constructor forces derived classes to call one of the public
        /// constructors.
        /// </summary>
        private TRefTable()
        {
        }
        public TRefTable(string Table, string Alias, RepCommon.TypeRW TypeRW)
        {
            this.Table = Table;
            this.Alias = Alias;
            this.TypeRW = TypeRW;
        }
        /// <summary>
        /// For example, TRefTable("X") passes through the two-argument constructor and ends with
        /// Table "X", Alias "X" and ReadWrite.
        /// </summary>
        public TRefTable(string Table) : this(Table, Table) { }
        public TRefTable(string Table, string Alias) : this(Table, Alias, RepCommon.TypeRW.ReadWrite) { }
        public TRefTable(string Table, RepCommon.TypeRW TypeRW) : this(Table, Table, TypeRW) { }

        protected internal void Construction(TClassTable Parent)
        {
            if (this.EvConstruction != null)
                this.EvConstruction(this, new EventArgsConstruction(Parent));
        }
        /// <summary>
        /// Champs comes from params, so a call with no values passes an empty array to subscribers.
        /// </summary>
        protected internal void AddNewClassTable(TClassTable ClassTable, params object[] Champs)
        {
            if (this.EvAddNewClassTable != null)
                this.EvAddNewClassTable(this, new EventArgsAddNewClassTable(ClassTable, Champs));
        }

    }
}
