/*
 * Flies an object by keyboard. Update tilts it from the input axes and moves a cached position up,
 * down and sideways with the arrow keys. FixedUpdate pushes that position forward along z and
 * writes it to the transform.
 */
using UnityEngine;



    public class bird : MonoBehaviour
    {
        public float horizental;
        public float vertical;
        public float apptitude;
        Vector3 temppos;
        // Use this for initialization
        void Start()
        {
            // The position is cached once here, and all later movement changes this copy rather
            // than the transform.
            temppos = transform.position;
        }

        // Update is called once per frame
        void Update()
        {
            transform.Rotate(Input.GetAxis("Vertical"), 0, -Input.GetAxis("Horizontal"));
            if (Input.GetKey(KeyCode.UpArrow))
                temppos.y += vertical * Time.deltaTime;
            if (Input.GetKey(KeyCode.DownArrow))
                temppos.y -= vertical * Time.deltaTime;
            // Sideways moves also use vertical as their speed.
            if (Input.GetKey(KeyCode.RightArrow))
                temppos.x += vertical * Time.deltaTime;
            if (Input.GetKey(KeyCode.LeftArrow))
            temppos.x -= vertical * Time.deltaTime;

        }
        /// <summary>
        /// horizental is added once per physics step with no time factor, so forward speed depends
        /// on the fixed timestep. Writing temppos back also overrides any other change to the
        /// position.
        /// </summary>
        void FixedUpdate()
        {
            temppos.z += horizental;
            transform.position = temppos;
        }
    }
