/*
 * Singleton that loads bot nicknames from the BotNickNames XML resource at Start. It then gathers
 * every object tagged Enemy and activates as many as the current game mode allows. Pool slots past
 * that count are deactivated, and the rest get their slot index and are spawned.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Xml;
using System.IO;

public class EnemyManager : MonoBehaviour {

    internal GameObject[] PoolEnemy;
    internal List<string> EnemyNames;

    public static EnemyManager Link { get; private set; }

    void Awake()
    {
        Link = this;
    }

    void Start()
    {
        LoadEnemyNames();

        PoolEnemy = GameObject.FindGameObjectsWithTag("Enemy");

        SpawnAllEnemy();
    }

    public void SpawnAllEnemy()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player != null)
        {
            player.GetComponent<Player>().GetPlayerLevel();
        }

        int countBot = GameConstants.GameMode_CountBot(GameMode.Link.GetGameMode());

        // The pool keeps the order FindGameObjectsWithTag returned, and that order decides which
        // objects become active.
        for (int i = 0; i < PoolEnemy.Length; i++)
        {
            // Indexes 0 through countBot - 1 are spawned, which is countBot bots.
            if (i >= countBot)
            {
                PoolEnemy[i].SetActive(false);
                continue;
            }

            var script = PoolEnemy[i].GetComponent<Enemy>();
            script.EnemyIndexNumber = i;
            script.Spawn();
        }
    }

    private void LoadEnemyNames()
    {
        EnemyNames = new List<string>();

        TextAsset xml = (TextAsset)Resources.Load("BotNickNames");
        System.IO.StringReader reader = new System.IO.StringReader(xml.text);
        XmlDocument document = new XmlDocument();
        // A null resolver stops the XML loader from fetching external entities or DTDs.
        document.XmlResolver = null;

        try
        {
            document.Load(reader);
            XmlNodeList list = document.GetElementsByTagName("Nickname");
            // Every Nickname element anywhere in the document adds its inner text. If parsing
            // throws, the exception is logged and the list keeps whatever was added so far,
            // possibly nothing.
            foreach (XmlNode node in list)
            {
                EnemyNames.Add(node.InnerText);
            }

        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
        finally
        {
            reader.Close();
            reader.Dispose();
        }
    }
}
