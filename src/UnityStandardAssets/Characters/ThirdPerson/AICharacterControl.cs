/*
 * Drives an enemy dinosaur along a NavMesh toward a target, cycling through a list of targets, and
 * handles its death. The NavMeshAgent plans the path and moves the transform, while
 * ThirdPersonCharacter receives the desired velocity. Die marks it dead; Update then disables the
 * agent and reports the kill to EnemyManager once, and the object is deactivated three seconds
 * later. Colliding with anything plays a short attack animation and damages the other object if it
 * carries Health, whose death in turn calls nexttarget here.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
namespace UnityStandardAssets.Characters.ThirdPerson
{
    [RequireComponent(typeof (UnityEngine.AI.NavMeshAgent))]
    [RequireComponent(typeof (ThirdPersonCharacter))]
    public class AICharacterControl : MonoBehaviour
    {
        public UnityEngine.AI.NavMeshAgent agent { get; private set; }             // the navmesh agent required for the path finding
        public ThirdPersonCharacter character { get; private set; } // the character we are controlling
        public Transform target;
        public float AIcharacterDangerDistance;
        public float Distance_;
        public Transform[] targets;
        public Animator anim;
        public bool once = true;
        public string nextlevel="level 2";
        public int leveltoUnlock=2;
        public Animator playerAnim;
        public Animator Enemy;
        private List<GameObject> activeplayer = new List<GameObject>();
	    private bool dead;
        private bool notmoving;
        public EnemyManager EM;
        public GameObject Levelcomplete;
        public bool killonlyonce;
        [Header("Damage done to Animal per Shot")]
	    public int damgePerShot;
        public float agentSpeed;
        public game_manager GM;
        private void Start()
        {   
			// Needs an object tagged "EnemyManager" in the scene, since each death is reported to
			// it.
			EM = GameObject.FindGameObjectWithTag ("EnemyManager").GetComponent<EnemyManager> ();
            Enemy = gameObject.GetComponent<Animator>();
            agent = GetComponentInChildren<UnityEngine.AI.NavMeshAgent>();
			character = GetComponent<ThirdPersonCharacter>();
            // The agent moves the transform but does not turn it; turning comes from the velocity
            // passed to character.Move.
            agent.updateRotation = false;
            agent.updatePosition = true;
            agent.speed=agentSpeed;
		}

        // Update is called once per frame

        private void Update()
        {
            if (!dead)
            {
                dinomovement();
            }
            else
            {
                // Runs every frame after death; killonlyonce inside EnemyHasDied keeps the kill
                // report to one.
                agent.enabled = false;
                EnemyHasDied();
            }
        }
         public void SetTarget(Transform target)
        {
            this.target = target;
        }

        public void nexttarget()
        {
            // Wraps around: with three targets, index 2 goes to targets[0] and index 0 to
            // targets[1]. A target not in the list counts as index 0.
            if(currenttarget() == targets.Length-1)
            {
                target = targets[0];
            }
            else
            {
                
                target = targets[currenttarget()+1];
            }
        }

        public int currenttarget()
        {  
            for (int i = 0; i < targets.Length; i++)
            {
                if (target == targets[i])
                {
                    Debug.Log("current target is:" + targets[i].name);
                    return i;
                }
            }

            // Returned when target is not in targets, which callers cannot tell apart from a match
            // at index 0.
            return 0;
            

        }
        /// <summary>
        /// Re-arms the stop in dinomovement after 10 seconds, so that stop happens at most once per
        /// 10 seconds.
        /// </summary>
        IEnumerator wait()
        {
            
            if (!once)
            {
                yield return new WaitForSeconds(10);
                once = true;
                Debug.Log("in wait function once=" + once);
            }
        }

		public void Die()
		{
			Debug.Log ("dying is being called");
			dead = true;
			StartCoroutine (falseafter3sec());
		}

        IEnumerator falseafter3sec()
        {
            anim.SetBool("Death", true);
            yield return new WaitForSeconds(3);
            anim.SetBool("Death", false);
        }
        public void dinomovement()
        {
            agent.SetDestination(target.position);
			if( agent.remainingDistance > agent.stoppingDistance)
			{
				character.Move(agent.desiredVelocity,false , false);
                anim.SetFloat("Forward", 1);

                Debug.Log("stopping");
            }
			else
			{
				anim.SetFloat("Forward" , 0);
			}
            
            if(once)
            {
                once = false;
                Debug.Log(once);

                            
                StartCoroutine(wait());
                character.Move(Vector3.zero, false, false);
            }
        }


        public void EnemyHasDied()
		{
            if (!killonlyonce)
            {
                StartCoroutine(waitafterdeath());
            }
		}
		IEnumerator waitafterdeath()
		{
            // Set before the first yield, which runs inside StartCoroutine itself, so the next
            // frame's Update already sees it and this enemy is not counted twice.
            killonlyonce = true;
            EM.checkenemies();
            Debug.Log("enemy has killed");
            yield return new WaitForSeconds(3);
            anim.SetBool("Death", false);
            gameObject.SetActive(false);
        }
        public void nextScene()
        {
            // Loads the scene directly, without going through the loading scene used by the menus.
            UnityEngine.SceneManagement.SceneManager.LoadScene("Scene 2");
        }

        public void level2Won()
        {
            Debug.Log("level won");
            UnityEngine.SceneManagement.SceneManager.LoadScene(nextlevel);
        }
        IEnumerator playattack()
        {
            // Enemy is this object's own Animator, found in Start, while the death animation uses
            // the inspector-assigned anim.
            Enemy.SetBool("attacking", true);
            yield return new WaitForSeconds(0.2f);
            Enemy.SetBool("attacking", false);
        }
        void OnCollisionEnter(Collision collision)
        {

            GameObject hit = collision.gameObject;
            // Every collision enter, including with ground or walls, pulses the attack flag for
            // 0.2 seconds; only objects with Health take damage.
            StartCoroutine(playattack());
            Health health = hit.GetComponent<Health>();
            if (health != null)
            {
                
                health.TakeDamage(damgePerShot);
            }
            
        }
    }
}
