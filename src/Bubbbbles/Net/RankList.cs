/*
 * Fetches a list of packed score-and-time values from the server and fills the score and date
 * labels up to index 29. OnEnable sets the time base, the local time of the Unix epoch, to which
 * OnFeedback adds each entry's timestamp.
 */
using SimpleJSON;
using System.Collections.Generic ;
using UnityEngine;
using UnityEngine.UI;
using System;
using Newtonsoft.Json.Linq;
using Albevo;
namespace Bubbbbles.Net
{
    public class RankList : NetBehaviour
    {
        DateTime time;
        [SerializeField ]
        List<long> data;

        [SerializeField ]
        Text[] scoreText;
        [SerializeField ]
        Text[] dateText;
        protected override string minUrl
        {
            get
            {
                return "progress/rank";
            }
        }

        public override Type DataType
        {
            get
            {
                return typeof(List<long>);
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            time = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));

        }


        protected override WWWForm GetWWWForm()
        {
            return null;
        }

        protected override void OnFeedback(object dataObj)
        {
            if (dataObj == null)
            {
                return;
            }

            data = dataObj   as List<long> ;

            print(data);

            for (int i = 0; i < data.Count; i++)
            {
                // Each value packs the score above bit 42 and a millisecond timestamp in the low
                // 42 bits, which the mask 2^42 - 1 keeps; 7 shifted left by 42 plus 1000 shows
                // score 7 and a time one second after the base.
                scoreText[i].text = (data[i] >> 42).ToString();

              



                long timeStamp = (data[i] & 4398046511103L);
                // TimeSpan counts 100-nanosecond ticks, so milliseconds times 10000 gives ticks.
                TimeSpan ts = new TimeSpan(timeStamp * 10000);
                System.DateTime newDate = time.Add(ts);

                print(newDate);

                dateText[i].text = newDate.Month.ToString()+ '.'+newDate.Day.ToString();
            }

            // Rows past the end of the reply are reset to a score of 0 and an empty date.
            for (int i = data.Count; i < 30; i++)
            {
                scoreText[i].text = ((0)).ToString();
                dateText[i].text = (string.Empty);

            }

        }
    }
}
