/*
 * Lazily created singleton that keeps pending GameAssumpsit requests with the time each was last
 * sent. Start calls ReSend after 4 s and then every 2 s. Each request whose last send is at least
 * sendSpace seconds old is posted again and its time is reset. Responses are ignored, and entries
 * stay until DelAssumpsit removes them.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class NetRequestManager : MonoBehaviour
{
    private static NetRequestManager pInit = null;
    /// <summary>
    /// Seconds between resends of the same request.
    /// </summary>
    private float sendSpace = 10;
    private Dictionary<GameAssumpsit, float> AssumpsitList = new Dictionary<GameAssumpsit, float>();

    public static NetRequestManager GetInit()
    {
        if (pInit == null)
        {
            GameObject obj = new GameObject("NetRequestManager");
            pInit = obj.AddComponent<NetRequestManager>();
        }

        return pInit;
    }

    public void AddAssumpsit(GameAssumpsit ga, float _time)
    {
        // A duplicate keeps its original timestamp.
        if (!AssumpsitList.ContainsKey(ga))
        {
            AssumpsitList.Add(ga, _time);
        }
    }

    public void DelAssumpsit(GameAssumpsit ga)
    {
        AssumpsitList.Remove(ga);
    }

    // Use this for initialization
    void Start()
    {
        InvokeRepeating("ReSend", 4f, 2f);
    }

    void ReSend()
    {
        // Iterates over a copy because timestamps are written back into the dictionary inside the
        // loop.
        foreach (KeyValuePair<GameAssumpsit, float> pair in new List<KeyValuePair<GameAssumpsit, float>>(AssumpsitList))
        {
            // Example: a request added at time 3 is due at 13, and with checks at 4, 6, 8 and so
            // on it is resent at 14.
            if (pair.Value + sendSpace <= Time.time)
            {
                Singleton<UnityHttpHelper>.InStance().PostLit(pair.Key, 15000, (JsonData resp) =>
                {
                });

                AssumpsitList[pair.Key] = Time.time;
            }
        }
    }

}
