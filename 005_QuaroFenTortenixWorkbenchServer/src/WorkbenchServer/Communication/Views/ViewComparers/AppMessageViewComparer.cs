/*
 * Two AppMessageView objects count as equal when BaseViewComparer finds their base members equal
 * and the flag, message, type and title also match. The same members are hashed, so equal views
 * hash alike.
 */
using System;
using System.Collections.Generic;
using QuaroFen.Tortenix.Workbench.Server.Communication.Views.ViewComparers;

namespace WorkbenchServer.Communication.Views.ViewComparers
{
    /// <summary>
    /// Equality comparer for AppMessageView
    /// </summary>
    /// <see cref="BaseViewComparer"/>
    public class AppMessageViewComparer : IEqualityComparer<AppMessageView>
    {
        public bool Equals(AppMessageView? x, AppMessageView? y)
        {
            // The base check runs first and short-circuits the rest; the strings are compared
            // ordinally with ==.
            return new BaseViewComparer().Equals(x, y) 
                && x.AutomaticallyDisappears == y.AutomaticallyDisappears
                && x.Message == y.Message 
                && x.MessageType == y.MessageType
                && x.Title == y.Title;
        }

        public int GetHashCode(AppMessageView obj)
        {
            if (obj is null)
            {
                throw new ArgumentNullException(nameof(obj));
            }

            // Member hashes are combined with XOR. Passing a string here binds to the span
            // overload, so a null Message or Title hashes the same as an empty one.
            return new BaseViewComparer().GetHashCode(obj)
                ^ obj.AutomaticallyDisappears.GetHashCode()
                ^ string.GetHashCode(obj.Message, StringComparison.InvariantCulture)
                ^ obj.MessageType.GetHashCode()
                ^ string.GetHashCode(obj.Title, StringComparison.InvariantCulture);
        }
    }
}
