/*
 * Switches an animated character between its Animator-driven pose and a physics ragdoll, and
 * blends it back again. Awake caches the child rigidbodies, joints and colliders and disables
 * every collider not listed in rootColliders, and Start records each collider's local pose. Die
 * turns off the animator, freezes the parent rigidbody, frees the child bodies and swaps the root
 * colliders for the limb colliders, then a coroutine raises drag for ten seconds. Resurrect
 * reverses this, and a coroutine lerps the bones back over one second before the animator is
 * re-enabled. Joint anchors are reset to their Awake values whenever the parent's scale changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Varwin;

namespace AnimalsHelperLibrary
{
    [RequireComponent(typeof(Animator))]
    public class RagdollHelper : MonoBehaviour
    {
        /// <summary>
        /// Local rotations and positions recorded in Start, indexed in the same order as
        /// _characterColliders; ResurrectRoutine blends each collider's transform back toward
        /// these.
        /// </summary>
        private readonly List<Quaternion> _colliderRotations = new List<Quaternion>();
        private readonly List<Vector3> _colliderPositions = new List<Vector3>();
        /// <summary>
        /// Each joint with the anchor values it had in Awake, which HandleJoints writes back.
        /// </summary>
        private readonly List<JointHelper> _jointHelpers = new List<JointHelper>();

        /// <summary>
        /// Colliders kept active while alive and disabled during ragdoll; Awake calls Contains on
        /// this array, so it must be assigned in the inspector.
        /// </summary>
        public Collider[] rootColliders;

        public event EventHandler DieCalled;

        public event EventHandler ResurrectCalled;

        private Rigidbody _mainRigidbody;
        /// <summary>
        /// The parent rigidbody's isKinematic value from just before Die, restored at the end of
        /// ResurrectRoutine.
        /// </summary>
        private bool _mainKinematicCache;
        private Rigidbody[] _rigidbodies;
        private Animator _animator;
        private Collider[] _characterColliders;
        private Joint[] _characterJoints;

        [SerializeField]
        private Vector3 _diePosition;
        private Quaternion _dieRotation;

        private Vector3 _initialScale;
        /// <summary>
        /// Parent scale last seen by HandleJoints; it starts at zero, so the first Update with a
        /// nonzero scale resets the anchors once.
        /// </summary>
        private Vector3 _currentScale;

        private IEnumerator _dieRoutine;
        private IEnumerator _resurrectRoutine;

        private bool _isDying;
        private bool _isResurrecting;

        private void Awake()
        {
            // Needs a parent transform; its scale is read here so that Start can detect a change
            // made between Awake and Start.
            _initialScale = transform.parent.localScale;

            _animator = GetComponent<Animator>();
            _rigidbodies = GetComponentsInChildren<Rigidbody>();
            _mainRigidbody = GetComponentInParent<Rigidbody>();
            _characterJoints = GetComponentsInChildren<Joint>();
            _characterColliders = GetComponentsInChildren<Collider>();

            foreach (var collider in _characterColliders)
            {
                if (!rootColliders.Contains(collider))
                {
                    collider.enabled = false;
                }
            }

            foreach (var joint in _characterJoints)
            {
                // Anchors are copied while the joint is still at its authored setup.
                _jointHelpers.Add(new JointHelper(joint, joint.anchor, joint.connectedAnchor));
            }
        }

        private void Start()
        {
            foreach (var childCollider in _characterColliders)
            {
                _colliderRotations.Add(childCollider.transform.localRotation);
                _colliderPositions.Add(childCollider.transform.localPosition);

                if (!rootColliders.Contains(childCollider))
                {
                    childCollider.enabled = false;
                }
            }

            // The scale changed after Awake, so the anchors are reset before the first frame.
            if (transform.parent.localScale != _initialScale)
            {
                HandleJoints();
            }
        }

        private void Update()
        {
            // Any scale change triggers this, for example (1,1,1) to (2,2,2); HandleJoints then
            // stores the new scale, so it runs once per change.
            if (transform.parent.localScale != _currentScale)
            {
                HandleJoints();
            }
        }

        [Action("Fall asleep", Description = "Уснуть")]
        [ActionGroup("Death")]
        public void Die()
        {
            // Listeners are notified before any physics state changes.
            DieCalled?.Invoke();

            _animator.enabled = false;
            _diePosition = _rigidbodies[0].transform.localPosition;
            _dieRotation = _rigidbodies[0].transform.localRotation;

            _mainKinematicCache = _mainRigidbody.isKinematic;
            // The parent body is frozen while the children simulate and is not released until the
            // resurrection blend finishes.
            _mainRigidbody.isKinematic = true;

            foreach (var rb in _rigidbodies)
            {
                rb.isKinematic = false;
            }

            foreach (var equipment in rootColliders)
            {
                equipment.enabled = false;
            }

            foreach (var childCollider in _characterColliders)
            {
                if (!rootColliders.Contains(childCollider))
                {
                    childCollider.enabled = true;
                }
            }

            // An unfinished resurrection is stopped so that two coroutines never move the bones at
            // once.
            if (_isResurrecting)
            {
                StopCoroutine(_resurrectRoutine);
                _isResurrecting = false;
            }

            _dieRoutine = DieRoutine();
            StartCoroutine(_dieRoutine);
        }

        /// <summary>
        /// Each frame adds 0.01 times deltaTime to every body's linear and angular drag, so over
        /// ten seconds each rises by about 0.1; neither this routine nor Resurrect resets it.
        /// </summary>
        private IEnumerator<WaitForSeconds> DieRoutine()
        {
            _isDying = true;

            var timer = 0f;

            while (timer < 10)
            {
                foreach (var rb in _rigidbodies)
                {
                    rb.drag += 0.01f * Time.deltaTime;
                    rb.angularDrag += 0.01f * Time.deltaTime;
                }

                timer += Time.deltaTime;

                yield return null;
            }

            _isDying = false;
        }

        [Action("Wake up", Description = "Проснуться")]
        [ActionGroup("Death")]
        public void Resurrect()
        {
            ResurrectCalled?.Invoke();

            foreach (var rb in _rigidbodies)
            {
                rb.angularVelocity = Vector3.zero;
                rb.velocity = Vector3.zero;
                // Kinematic bodies let the blend set transforms directly, with no physics acting
                // on them.
                rb.isKinematic = true;
            }

            foreach (var childCollider in _characterColliders)
            {
                if (!rootColliders.Contains(childCollider))
                {
                    childCollider.enabled = false;
                }
            }

            foreach (var equipment in rootColliders)
            {
                equipment.enabled = true;
            }

            if (_isDying)
            {
                // Stopping the die routine ends the drag increase.
                StopCoroutine(_dieRoutine);
                _isDying = false;
            }

            _resurrectRoutine = ResurrectRoutine();
            StartCoroutine(_resurrectRoutine);
        }

        private IEnumerator ResurrectRoutine()
        {
            _isResurrecting = true;

            var lerpTime = 0f;

            // The pose at the start of the blend serves as the lerp start point.
            var rootDeadPos = _rigidbodies[0].transform.localPosition;
            var rootDeadRot = _rigidbodies[0].transform.localRotation;

            var deadColliderRotations = new Quaternion[_colliderRotations.Count];
            var deadColliderPositions = new Vector3[_colliderPositions.Count];

            // The loop runs to _colliderRotations.Count, which matches the _characterColliders
            // length after Start.
            for (var i = 0; i < _colliderRotations.Count; i++)
            {
                deadColliderRotations[i] = _characterColliders[i].transform.localRotation;
                deadColliderPositions[i] = _characterColliders[i].transform.localPosition;
            }

            while (lerpTime < 1f)
            {
                // The blend lasts one second; at lerpTime 0.25 each bone is a quarter of the way
                // back to its recorded pose.
                var lerpFactor = lerpTime / 1f;

                _rigidbodies[0].transform.localPosition = Vector3.Lerp(rootDeadPos, _diePosition, lerpFactor);
                _rigidbodies[0].transform.localRotation = Quaternion.Lerp(rootDeadRot, _dieRotation, lerpFactor);

                for (var i = 0; i < deadColliderRotations.Length; i++)
                {
                    _characterColliders[i].transform.localRotation = Quaternion.Lerp(deadColliderRotations[i],
                        _colliderRotations[i], lerpFactor);

                    _characterColliders[i].transform.localPosition = Vector3.Lerp(deadColliderPositions[i],
                        _colliderPositions[i], lerpFactor);
                }

                lerpTime += Time.deltaTime;

                yield return null;
            }

            // The animator takes over only after the blend loop ends.
            _animator.enabled = true;
            _isResurrecting = false;

            _mainRigidbody.isKinematic = _mainKinematicCache;
        }

        /// <summary>
        /// Writes the stored Awake anchors back to every joint, then records the current parent
        /// scale so that Update stops triggering.
        /// </summary>
        private void HandleJoints()
        {
            foreach (var jointHelperElement in _jointHelpers)
            {
                jointHelperElement.JointSelf.anchor = jointHelperElement.Anchor;
                jointHelperElement.JointSelf.connectedAnchor = jointHelperElement.ConnectedAnchor;
            }

            _currentScale = transform.parent.localScale;
        }

        /// <summary>
        /// A parameterless delegate used by DieCalled and ResurrectCalled; inside this class it
        /// hides System.EventHandler.
        /// </summary>
        public delegate void EventHandler();

        /// <summary>
        /// Pairs a joint with its original anchor and connected anchor.
        /// </summary>
        private struct JointHelper
        {
            public Vector3 Anchor;
            public Vector3 ConnectedAnchor;
            public Joint JointSelf;

            public JointHelper(Joint joint, Vector3 anchor, Vector3 connectedAnchor)
            {
                JointSelf = joint;
                Anchor = anchor;
                ConnectedAnchor = connectedAnchor;
            }
        }
    }
}
