using System;

namespace Dapper.Contrib.Extensions
{
    /// <summary>
    /// Carries the table name for an entity class; the name can only be set through the
    /// constructor.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TableAttribute : Attribute
    {
        private string _tableName;

        public TableAttribute(string tableName)
        {
            Name = tableName;
        }

        public string Name
        {
            get => _tableName;
            private set => _tableName = value;
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class KeyAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class WriteAttribute : Attribute
    {
        public WriteAttribute(bool write)
        {
            Write = write;
        }

        /// <summary>
        /// Fixed at construction, since there is no public setter.
        /// </summary>
        public bool Write { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ComputedAttribute : Attribute
    {
    }
}
