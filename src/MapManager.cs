/*
 * Picks one map at random when the component wakes and leaves only that entry of GameMap active.
 */
using UnityEngine;

public class MapManager : MonoBehaviour
{
    public int MapID = 0;
    public GameObject[] GameMap;

    // singleton ссылка
    public static MapManager Link { get; private set; }

    //Инициализация
    void Awake()
    {
        Link = this;

        // Запускаем новую игру
        OnNewGameStarted();
    }

    private void OnDestroy()
    {
    }

    /*--------------------------------------------
    BLOCK : Выбор случайной карты на новую сессию
    --------------------------------------------*/
    private void OnNewGameStarted()
    {
        // The int overload excludes the upper bound, so with 3 maps MapID is 0, 1 or 2.
        MapID = Random.Range(0, GameMap.Length);

        for (int i = 0; i < GameMap.Length; i++)
        {
            if (MapID == i)
            {
                GameMap[i].SetActive(true);
            }
            else
            {
                GameMap[i].SetActive(false);
            }
        }
    }

}
