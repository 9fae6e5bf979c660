using UnityEngine;

/*______________________________________________
КЛАСС : QuestPlatform
_______________________________________________*/
public class QuestPlatform : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /*___________________________________________
    BLOCK : Столкновение
    ___________________________________________*/
    private void OnTriggerEnter(Collider col)
    {
        //Игрок столкнулся с квестовой платформой
        if (col != null && col.tag == "Player")
        {
            // Can be null when a Player-tagged collider has no Player component; the quest manager
            // gets it as is.
            Player player = col.GetComponent<Player>();

            //Передаем в квенстовый менеджер информацию о том, что игрок скушал квестовую еду
            PlayerQuest.Link.OnPlayerEatQuestPlatform(player, gameObject);
        }
    }
}
