/*
 * Filter "date": passes only between a start and an end read from the promo's JSON.
 */
using LitJson;
using UnityEngine;

[PromoFilterType("date")]
public class PromoFilterDate : PromoFilter
{
	/// <summary>
	/// The promo shows from start until end, both read as UTC dates, e.g. "2026-12-01".
	/// </summary>
	private System.DateTime start;
	private System.DateTime end;

	public override void Initialize (JsonData jsonData)
	{
		// AssumeUniversal reads a string without a zone as UTC, and AdjustToUniversal keeps the
		// result in UTC for the comparison with UtcNow.
		start = System.DateTime.Parse((string)jsonData["start"], System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal | System.Globalization.DateTimeStyles.AssumeUniversal);
		end = System.DateTime.Parse((string)jsonData["end"], System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal | System.Globalization.DateTimeStyles.AssumeUniversal);
	}

	public override bool Passes()
	{
		System.DateTime now = System.DateTime.UtcNow;
		// Start is inclusive and end exclusive, so a date-only end stops at the start of that day.
		return now >= start && now < end;
	}
}
