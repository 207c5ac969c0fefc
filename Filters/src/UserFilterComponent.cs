/*
 * Filter component bound to a given SQL connection pool and user parameters, with no RepStream
 * link. When session filter XML is supplied, each constructor builds a second component with empty
 * session XML and passes it, along with that XML, to ApplyForcedDataFilters.
 */
using System.ComponentModel;

using TemplateObjet.ParamsControl;

using RepGestionSQL;
using RepClient;

namespace Filters
{
	/// <summary>
	/// Description résumée de UserFilterComponent.
	/// </summary>
	public class UserFilterComponent : FilterComponent
	{
		private readonly ISqlConnectionsPool _Lieur;

		public override ISqlConnectionsPool GetLieur()
		{
			return _Lieur;
		}

        public override RepClient.RepStream GetRepLink()
        {
            return null;
        }

        public UserFilterComponent(ISqlConnectionsPool DbLinker, ParamsValues UserParam, string XMLSessionFilters):this(DbLinker, UserParam, XMLSessionFilters, (IContainer)null)
        { }
		public UserFilterComponent(ISqlConnectionsPool DbLinker, ParamsValues UserParam, string XMLSessionFilters, IContainer Container) : base(Container)
		{
			_Lieur             = DbLinker;

			UserParams         = UserParam;
            // The helper is created with empty XML so its own constructor skips this branch and
            // does not recurse; a null XMLSessionFilters does not equal the empty string and so
            // also enters this branch.
            if (XMLSessionFilters != "")
            {
                ApplyForcedDataFilters(new UserFilterComponent(DbLinker, UserParam, ""), XMLSessionFilters);
            }
		}
        public UserFilterComponent(ISqlConnectionsPool DbLinker, ParamsValues UserParam, string XMLSessionFilters, string SqlQuery)
            : base(SqlQuery)
        {
            _Lieur = DbLinker;

            UserParams = UserParam;
            if (XMLSessionFilters != "")
            {
                ApplyForcedDataFilters(new UserFilterComponent(DbLinker, UserParam, ""), XMLSessionFilters);
            }
        }
	}
}
