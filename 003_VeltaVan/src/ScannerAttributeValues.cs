/*
 * Pairs a scanner with an attribute-value string and optional request parameters: group size,
 * group delay, and exception and exclusion lists of integers. The constructors form a chain in
 * which each adds one parameter and defaults the rest to an empty string, 0 or null. All of them
 * end in the six-argument constructor. After construction only the attribute string can change,
 * through SetAttributeValues.
 */
using System;
using System.Collections.Generic;

namespace VeltaVan
{
    /// <summary>
    /// The object associates a scanner with attribute values.  It also includes optional parameters that can be included in a query request.
    /// </summary>
    public class ScannerAttributeValues : IScannerAttributeValues
    {
        #region Private Fields
        /// <summary>
        /// Every constructor overwrites this initializer, because all of them end up assigning
        /// attributeValues. A caller that passes null gets null.
        /// </summary>
        private string attributeValues = String.Empty;
        private List<int> exceptionList;
        private List<int> exclusionList;
        private int groupDelay;
        private int groupSize;
        private IScanner scanner;
        #endregion //Private Fields

        #region Constructors
        public ScannerAttributeValues(IScanner scanner) :
            this(scanner, String.Empty) { }

        public ScannerAttributeValues(IScanner scanner, string attributeValues) :
            this(scanner, attributeValues, 0) { }

        public ScannerAttributeValues(IScanner scanner, string attributeValues, int groupSize) :
            this(scanner, attributeValues, groupSize, 0) { }

        public ScannerAttributeValues(IScanner scanner, string attributeValues, int groupSize, int groupDelay) :
            this(scanner, attributeValues, groupSize, groupDelay, null, null) { }

        /// <summary>
        /// The lists are kept by reference, so later changes the caller makes to them show through
        /// ExceptionList and ExclusionList. Both are null unless supplied.
        /// </summary>
        public ScannerAttributeValues(IScanner scanner, string attributeValues, int groupSize, int groupDelay, List<int> exceptionList, List<int> exclusionList)
        {
            this.scanner = scanner;
            this.attributeValues = attributeValues;
            this.groupSize = groupSize;
            this.groupDelay = groupDelay;
            this.exceptionList = exceptionList;
            this.exclusionList = exclusionList;
        }
        #endregion //Constructors

        #region Public Properties
        public string AttributeValues { get { return attributeValues; } }

        public List<int> ExceptionList { get { return exceptionList; } }        

        public List<int> ExclusionList { get { return exclusionList; } }       

        public int GroupDelay { get { return groupDelay; } }

        public int GroupSize { get { return groupSize; } }

        public IScanner Scanner { get { return scanner; } }
        #endregion //Public Properties

        #region Public Methods
        /// <summary>
        /// Replaces the string without any check, so null or empty values are stored as given.
        /// </summary>
        public void SetAttributeValues(string attributeValues)
        {
            this.attributeValues = attributeValues;
        }
        #endregion // Public Methods
    }
}
