using System;
using System.Collections.Generic;
using Quadaria.Elements;
using Quadaria.Models;
using Quadaria.Utilities;
using Quadaria.Loads;
using Quadaria.CroSecChecker;
using Quadaria.Geometry;
using Quadaria.Results;
using Quadaria.CrossSections;

namespace Quadaria.CroSecChecker {
	public static class UtilChecker {

		/// <summary>
		/// Calculate the utilization of 2D elements 
		/// according to the checker.
		/// </summary>
		/// <param name="model">Model</param>
		/// <param name="codeCheckerBuilders">List of checks</param>
		/// <param name="elemIds">Indices of elements to check. An empty list results in all 2d elements being included.</param>
		/// <param name="elemGuids">GUIDs of elements to check. An empty list results in all 2d elements being included.</param>
		/// <param name="withDetails">Set true to include calculation details in output</param>
		/// <returns></returns>
		public static void Check2DElements(Model model,
															 List<CheckerBuilder> codeCheckerBuilders,
															 List<string> elemIds,
															 List<Guid> elemGuids,
															 bool withDetails,
															 out List<List<UtilizationResults_Item>> modelUtil,
															 out string msg) {
			UtilChecker_Visitor checker_visitor =
					new UtilChecker_Visitor(model, codeCheckerBuilders, elemIds, elemGuids, withDetails, false, true);
			checker_visitor.visit();
			modelUtil = checker_visitor.ModelUtil;
			msg = checker_visitor.Message;
		}

		/// <summary>
		/// Calculate the utilization of 1d elements 
		/// according to the checker.
		/// </summary>
		/// <param name="model">Model</param>
		/// <param name="codeCheckerBuilders">List of checks</param>
		/// <param name="elemIds">Indices of elements to check. An empty list results in all 1d elements being included.</param>
		/// <param name="elemGuids">GUIDs of elements to check. An empty list results in all 1d elements being included.</param>
		/// <param name="withDetails">Set true to include calculation details in output</param>
		/// <returns></returns>
		public static void Check1DElements(Model model,
															 List<CheckerBuilder> codeCheckerBuilders,
															 List<string> elemIds,
															 List<Guid> elemGuids,
															 bool withDetails,
															 out List<List<UtilizationResults_Item>> modelUtil,
															 out string msg) {
			UtilChecker_Visitor checker_visitor =
					new UtilChecker_Visitor(model, codeCheckerBuilders, elemIds, elemGuids, withDetails, true, false);
			checker_visitor.visit();
			modelUtil = checker_visitor.ModelUtil;
			msg = checker_visitor.Message;
		}
	}
}
