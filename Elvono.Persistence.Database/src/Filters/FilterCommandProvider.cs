using System;
using System.Collections.Generic;
using Elvono.Persistence.Database.Entities;
using Elvono.Persistence.Filters;

namespace Elvono.Persistence.Database.Filters
{
    /// <summary>
    /// Provides the available methods for the management of the selected entity in the selected command.
    /// </summary>
    [Serializable]
    internal class FilterCommandProvider : IFilterContext
    {
        #region Fields

        private readonly ICommand _innerCommand;

        private readonly IDataConfiguration _innerConfiguration;

        private readonly IList<Type> _innerEntityFilterTypes;

        private int _innerParameterCounter;
        private readonly FilterConnectionService _filterConnectionService = new FilterConnectionService();

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterCommandProvider"/> class.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="configuration">The configuration.</param>
        /// <param name="entityFilterTypes">The entity filter types.</param>
        public FilterCommandProvider(ICommand command, IDataConfiguration configuration, IList<Type> entityFilterTypes)
        {
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }
            if (entityFilterTypes == null)
            {
                throw new ArgumentNullException("entityFilterTypes");
            }
            _innerCommand = command;
            _innerConfiguration = configuration;
            _innerEntityFilterTypes = entityFilterTypes;
        }

        #endregion

        #region Properties

        private FilterConnectionService FilterConnectionService
        {
            get
            {
                return _filterConnectionService;
            }
        }

        private IList<Type> InnerEntityFilterTypes
        {
            get
            {
                return _innerEntityFilterTypes;
            }
        }

        private ICommand InnerCommand
        {
            get
            {
                return _innerCommand;
            }
        }

        private IDataConfiguration InnerConfiguration
        {
            get
            {
                return _innerConfiguration;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates a new named parameter.
        /// </summary>
        public IParameter NewParameter()
        {
            IParameter parameter = InnerCommand.CreateParameter();
            parameter.ParameterName = string.Format("{0}{1}", InnerConfiguration.ParameterEscape, GetParameterName());
            return parameter;
        }


        /// <summary>
        /// Adds the parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public void AddParameter(IParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }
            InnerCommand.AddParameter(parameter);
        }

        /// <summary>
        /// Checks the parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public bool ContainsParameter(IParameter parameter)
        {
            foreach (IParameter innerParameter in InnerCommand.Parameters)
            {
                if (innerParameter.Equals(parameter))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Escapes the value.
        /// </summary>
        /// <param name="valueToEscape">The value to escape.</param>
        public string EscapeValue(string valueToEscape)
        {
            return string.Format("{0}{1}{2}",
                                 InnerConfiguration.BeginEscape, valueToEscape,
                                 InnerConfiguration.EndEscape);
        }

        /// <summary>
        /// Checks the entity filter type.
        /// </summary>
        /// <param name="entityType">Type of the entity.</param>
        public bool ContainsEntityFilterType(Type entityType)
        {
            return InnerEntityFilterTypes.Contains(entityType);
        }


        /// <summary>
        /// Adds the entity filter type.
        /// </summary>
        /// <param name="entityType">Type of the entity.</param>
        public void AddEntityFilterType(Type entityType)
        {
            InnerEntityFilterTypes.Add(entityType);
        }

        public string GetQueryParameterName(string parameterName)
        {

            if (!FilterConnectionService.IsParameterNameRequired(InnerConfiguration.Connection))
            {
                return InnerConfiguration.ParameterEscape;
            }
            return parameterName;

        }

        private string GetParameterName()
        {
            return (_innerParameterCounter++).ToString();
        }

        #endregion
    }
}
