/*
 * Keeps a FIFO queue of inactive instances of one prefab, which Awake fills with poolSize copies.
 * GetObject dequeues one; when the queue is empty it adds another batch if expandable, and
 * otherwise logs and returns null. ReturnObject deactivates an object and queues it again.
 */
using System.Collections.Generic;
using UnityCommon;
using UnityCommon.Singletons;
using UnityEngine;
using Logger = UnityCommon.Logger;
public class Pooler : SingletonBehaviour<Pooler>
{
    [SerializeField]
    GameObject prefab;

    [SerializeField]
    int poolSize;

    [SerializeField]
    bool expandable;

    Queue<GameObject> myQueue;

    private void Awake()
    {
        myQueue = new Queue<GameObject>();

        GenerateNewObjects();
    }

    public GameObject GetObject()
    {
        if (myQueue.Count == 0)
        {
            if (expandable)
            {
                // Growth adds a whole batch of poolSize. With a poolSize of zero the queue stays
                // empty and Dequeue throws.
                GenerateNewObjects();
            }
            else
            {
                Logger.LogError($"Error: Queue is empty!");
                return null;
            }
        }

        // Objects come out inactive; the caller activates them.
        return myQueue.Dequeue();
    }

    public void ReturnObject(GameObject obj)
    {
        obj.SetActive(false);
        myQueue.Enqueue(obj);
    }

    private void GenerateNewObjects()
    {
        for (int i = 0; i < poolSize; i++)
        {
            var newObject = Instantiate(prefab);
            newObject.SetActive(false);

            myQueue.Enqueue(newObject);
        }
    }
}
