// Stand-in for the Sciter engine's .NET host, a renderer that is not rebuilt here: a value holds a
// text, or a function of the page that the program calls back.
using System;

namespace H2OSciter
{
    /// <summary>
    /// A value passed between the page and the program.
    /// </summary>
    public class SciterValue
    {
        private readonly string _text;
        private readonly Action<SciterValue> _function;

        public SciterValue(string text)
        {
            _text = text;
        }

        internal SciterValue(Action<SciterValue> function)
        {
            _function = function;
        }

        /// <summary>
        /// Calls the page's function with the argument.
        /// </summary>
        public void Call(SciterValue argument)
        {
            _function(argument);
        }

        public override string ToString()
        {
            return _text;
        }
    }
}
