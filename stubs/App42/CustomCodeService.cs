// Stand-in for the App42 cloud SDK and the game's server: the server scripts run by name (only "Custom", the weekly clock).
using System;
using System.Globalization;
using SimpleJSON;

namespace com.shephertz.app42.paas.sdk.csharp.customcode
{
	public class CustomCodeService
	{
		internal CustomCodeService()
		{
		}

		/// <summary>
		/// "Custom" answers a JObject: "time" = "DDD HH:mm:ss dd/MM/yyyy" from App42Server.Clock (DDD = MON..SUN), and
		/// "rem" = "H:mm", the time left until the week ends at Monday 00:00. Any other name fails through OnException.
		/// The body is not read.
		/// </summary>
		public void RunJavaCode(string name, JSONClass jsonBody, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				if (name != "Custom")
					throw new App42NotFoundException("Custom code '" + name + "' does not exist.");
				DateTime now = App42Server.Clock();
				int days = ((int)DayOfWeek.Monday - (int)now.DayOfWeek + 7) % 7;
				TimeSpan rem = now.Date.AddDays(days == 0 ? 7 : days) - now;
				JObject answer = new JObject();
				answer.Add("time", now.ToString("ddd", CultureInfo.InvariantCulture).ToUpperInvariant() + now.ToString(" HH:mm:ss dd/MM/yyyy", CultureInfo.InvariantCulture));
				answer.Add("rem", (int)rem.TotalHours + ":" + rem.Minutes.ToString("00"));
				return answer;
			});
		}
	}
}
