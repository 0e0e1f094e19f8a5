/*
 * Compares two claim-number lists and returns a Critical alert when they differ, or null when they
 * are equal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVNELOR.Extensions;

namespace GALNOTO.EVNELOR.Model.Action.Claim {
	public class PickupDependNumbersCrossCheck {

		public PickupDependNumbersCrossCheck() {

		}

		public static global::EVNELOR.Data.Result.AlertInfo Execute(List<int> numbers, List<int> numbers2) {
			// SequenceEqual is order-sensitive, so [1, 2] against [2, 1] still raises the alert.
			if (numbers.SequenceEqual(numbers2)) return null;
			return new global::EVNELOR.Data.Result.AlertInfo {
				Message = DialogTexts.pq(),
				Level   = global::EVNELOR.Data.Result.AlertInfo.AlertLevel.Critical
			};
		}

	}
}
