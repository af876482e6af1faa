using System;

namespace SQLite
{
    public class SQLiteException : Exception
    {
        private SQLite3.Result r;

        public SQLite3.Result Result
        {
            get { return r; }
            private set { r = value; }
        }

        protected SQLiteException(SQLite3.Result r, string message)
            : base(message)
        {
            Result = r;
        }

        /// <summary>
        /// Only way to build one outside subclasses; Result is set here and is read-only
        /// afterwards.
        /// </summary>
        public static SQLiteException New(SQLite3.Result r, string message)
        {
            return new SQLiteException(r, message);
        }
    }
}
