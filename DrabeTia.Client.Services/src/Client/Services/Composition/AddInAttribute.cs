using System;
using System.ComponentModel.Composition;

namespace Drabetia.Client.Services.Composition
{
    /// <summary>
    /// Describes an add in with additional data.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class AddInAttribute : ExportAttribute, IAddInMetaData
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AddInAttribute"/> class.
        /// </summary>
        /// <param name="name">The name of this add in.</param>
        /// <param name="contractType">The contract type used to export this add in.</param>
        public AddInAttribute(string name, Type contractType) : base(contractType)
        {
            // Publisher, Version and Description are left null unless set as named arguments on
            // the attribute.
            this.Name = name;
        }

        #endregion

        #region Public properties
        
        /// <summary>
        /// The name of this add in.
        /// </summary>
        public string Name 
        { 
            // Exposed to MEF as metadata through IAddInMetaData, so importers can tell add-ins
            // apart by name without creating them.
            get; 
            set; 
        }

        /// <summary>
        /// The publisher of this add in.
        /// </summary>
        public string Publisher 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// The add in version number.
        /// </summary>
        public string Version 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// The add in description.
        /// </summary>
        public string Description
        {
            get;
            set;
        }

        #endregion
    }
}
