// Stand-in for Log Parser 2.2 (COM library MSUtil), which cannot be had here.
// For now it only lets the program build: a query says the platform has no Log Parser.
namespace MSUtil
{
    public interface ILogRecord
    {
        object getValue(int index);
    }

    public interface ILogRecordset
    {
        int getColumnCount();
        string getColumnName(int index);
        int getColumnType(int index);
        bool atEnd();
        void moveNext();
        ILogRecord getRecord();
        void close();
    }

    public class COMW3CInputContextClassClass { }

    public class COMIISW3CInputContextClassClass { }

    public class LogQueryClassClass
    {
        public ILogRecordset Execute(string query, object inputFormat)
        {
            throw new System.PlatformNotSupportedException("No Log Parser here.");
        }
    }
}
