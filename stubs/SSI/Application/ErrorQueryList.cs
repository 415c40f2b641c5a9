// Stand-in for the maker's shared framework (SSI): the list of problems a project check returns.
using System.Collections.Generic;

namespace SSI.Application
{
    public enum ErrorQueryType { Error, Warning }

    public class ErrorQuery
    {
        public ErrorQueryType Type { get; private set; }
        public string Message { get; private set; }

        public ErrorQuery(ErrorQueryType type, string strMessage)
        {
            Type = type;
            Message = strMessage;
        }
    }

    public class ErrorQueryList : List<ErrorQuery>
    {
        public ErrorQueryList() { }

        public ErrorQueryList(IEnumerable<ErrorQuery> errors) : base(errors) { }
    }
}
