using System;
using ProtoBuf;

namespace TorneVik.Common
{
	/// <summary>
	/// Stats for one day. Date is the day in fixed UTC-8, and the object stops being Valid after
	/// that day's midnight.
	/// </summary>
	[ProtoContract]
	public class UserDailyStats : UserStats
	{
		[ProtoMember(1)]
		public DateTime Date { get; set; }

		public UserDailyStats()
		{
			Date = ConvertToPst(DateTime.UtcNow).Date;
		}

		public bool Valid
		{
			get
			{
				var todayDate = ConvertToPst(DateTime.UtcNow).Date;
				return Date == todayDate;
			}
		}

		/// <summary>
		/// Typically the ZF will expect and return dates that have been adjusted for PST/PDT (USA) timezone.
		/// </summary>
		/// <param name="utc"></param>
		/// <returns></returns>
		private static DateTime ConvertToPst(DateTime utc)
		{
			// Always subtracts 8 hours, with no daylight saving, so during PDT the day boundary
			// falls an hour off local midnight.
			return utc.Subtract(TimeSpan.FromHours(8));
		}
	}
}
