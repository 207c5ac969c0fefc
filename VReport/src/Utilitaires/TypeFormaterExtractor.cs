/*
 * Splits an array of formatters into those of type T and all the others. Both result arrays keep
 * the input order, and each formatter lands in exactly one of them.
 */
using System.Collections.Generic;
using System.Linq;
using VReport.Formaters;

namespace VReport.Utilitaires {
	public class TypeFormaterExtractor<T> where T : VReportFormater{
		public T[] Extract(VReportFormater[] List,out VReportFormater[] Rest) {
			List<T> target_list = new List<T>();
			List<VReportFormater> res_list = new List<VReportFormater>();

			foreach(VReportFormater formater in List){
				if(formater is T){
					target_list.Add((T)formater);
				}else{
					res_list.Add(formater);
				}
			}
			Rest = res_list.ToArray();
			return target_list.ToArray();
		}
	}
}
