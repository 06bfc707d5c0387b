using UnityEngine;

public class MoveTo : MonoBehaviour
{
    private Vector3 _target;
    private NavMeshAgent _navAgent;


    // Use this for initialization
    void Start()
    {
        _navAgent = GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        // The agent lookup may find nothing, so the destination is set only when an agent exists.
        if ( _navAgent )
        {
            _navAgent.destination = _target;
        }
    }

    /// <summary>
    /// Refetches the agent because this can be called before Start has run.
    /// </summary>
    public void moveTo( Vector3 target )
    {
        _navAgent = GetComponent<NavMeshAgent>();
        _target = target;
    }
}
