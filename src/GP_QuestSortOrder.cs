/*
 * Sort orders: recently updated first (0) or ending soon first (1).
 */
using UnityEngine;

public enum GP_QuestSortOrder {
	SORT_ORDER_RECENTLY_UPDATED_FIRST,
	SORT_ORDER_ENDING_SOON_FIRST
}
