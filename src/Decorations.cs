/*
 * Scatters three kinds of decoration prefabs as children of this object: meshes with no collision,
 * obstacle meshes and physics meshes. Start first reads the three counts from remote settings,
 * keeping the defaults when keys are absent. It then subscribes to later updates and spawns
 * everything once. Each copy is created at x = -100 and passed to the inherited SpawnObject with a
 * unit size vector. Later remote updates change the counts but respawn nothing, because
 * SpawnAllObjects runs only from Start.
 */
using UnityEngine;

public class Decorations : WorldObjectSpawner
{
    public GameObject[] MeshNoCollision;
    public GameObject[] MeshObstacle;
    public GameObject[] MeshPhysics;

    private Transform _transform;

    private int CountNoCollisionObjects = 100;
    private int CountObstacleObjects = 10;
    private int CountPhysicsObjects = 10;

    void Start () {

        _transform = transform;

        // The counts must be read before SpawnAllObjects so the remote values decide how many
        // copies are made.
        HandleRemoteUpdate();
        RemoteSettings.Updated += new RemoteSettings.UpdatedEventHandler(HandleRemoteUpdate);

        SpawnAllObjects();
    }

    private void OnDestroy()
    {
        // Delegate removal matches on target and method, so a new delegate instance still
        // unsubscribes the handler added in Start.
        RemoteSettings.Updated -= new RemoteSettings.UpdatedEventHandler(HandleRemoteUpdate);
    }

    private void SpawnAllObjects()
    {
        //spawn 100 decorations without collsiion
        for (int i = 0; i < CountNoCollisionObjects; i++)
        {
            int mesh = Random.Range(0, MeshNoCollision.Length);
            GameObject obj = Instantiate(MeshNoCollision[mesh], new Vector3(-100, 0, 0), new Quaternion(0, 0, 0, 0));
            // The integer overload of Random.Range excludes the maximum, so yaw is a whole degree
            // from 0 to 358. Pitch and roll come from the prefab.
            obj.transform.eulerAngles = new Vector3(MeshNoCollision[mesh].transform.eulerAngles.x, Random.Range(0, 359), MeshNoCollision[mesh].transform.eulerAngles.z);
            obj.transform.SetParent(_transform);

            SpawnObject(obj, new Vector3(1, 1, 1));
        }

        //spawn 10 decoration with obstacle simple collision
        for (int i = 0; i < CountObstacleObjects; i++)
        {
            int mesh = Random.Range(0, MeshObstacle.Length);
            GameObject obj = Instantiate(MeshObstacle[mesh], new Vector3(-100, MeshObstacle[mesh].transform.position.y, 0), new Quaternion(0, 0, 0, 0));
            obj.transform.eulerAngles = new Vector3(MeshObstacle[mesh].transform.eulerAngles.x, Random.Range(0, 359), MeshObstacle[mesh].transform.eulerAngles.z);
            obj.transform.SetParent(_transform);

            SpawnObject(obj, new Vector3(1, 1, 1));
        }

        //spawn 10 decorations with physic colliison
        for (int i = 0; i < CountPhysicsObjects; i++)
        {
            int mesh = Random.Range(0, MeshPhysics.Length);
            GameObject obj = Instantiate(MeshPhysics[mesh], new Vector3(-100, 0, 0), new Quaternion(0, 0, 0, 0));
            // Physics decorations keep the prefab's full rotation and get no random yaw.
            obj.transform.eulerAngles = new Vector3(MeshPhysics[mesh].transform.eulerAngles.x, MeshPhysics[mesh].transform.eulerAngles.y, MeshPhysics[mesh].transform.eulerAngles.z);
            obj.transform.SetParent(_transform);

            SpawnObject(obj, new Vector3(1, 1, 1));
        }
    }

    private void HandleRemoteUpdate()
    {
        CountNoCollisionObjects = RemoteSettings.GetInt("CountDecoration_NoCollision", CountNoCollisionObjects);
        CountObstacleObjects = RemoteSettings.GetInt("CountDecoration_Obstacle", CountObstacleObjects);
        CountPhysicsObjects = RemoteSettings.GetInt("CountDecoration_Physic", CountPhysicsObjects);
    }
}
