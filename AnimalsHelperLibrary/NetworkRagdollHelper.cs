/*
 * Replicates death and resurrection of the sibling RagdollHelper from the server to clients. On
 * spawn the server subscribes to its DieCalled and ResurrectCalled events and relays each through
 * a ClientRpc, and non-server peers then call Die or Resurrect locally. The server unsubscribes on
 * despawn.
 */
using UnityEngine;

using Varwin;
using Varwin.Public;
using Varwin.PlatformAdapter;
using Varwin.Models.Data;
using Varwin.Core.Networking;

using Unity.Netcode;

namespace AnimalsHelperLibrary
{
    public class NetworkRagdollHelper : NetworkBehaviour
    {
        private RagdollHelper _targetBehaviour;

        public override void OnNetworkSpawn()
        {
            _targetBehaviour = GetComponent<RagdollHelper>();

            if (IsServer == false)
                return;

            _targetBehaviour.DieCalled += OnDieCalled;
            _targetBehaviour.ResurrectCalled += OnResurrectCalled;
        }

        private void OnResurrectCalled()
        {
            ResurrectClientRpc();
        }

        private void OnDieCalled()
        {
            DieClientRpc();
        }

        [ClientRpc]
        private void ResurrectClientRpc()
        {
            // Skipped on a host, whose ragdoll already changed state when the server-side event
            // fired.
            if (IsServer == false)
                _targetBehaviour.Resurrect();
        }

        [ClientRpc]
        private void DieClientRpc()
        {
            if (IsServer == false)
                _targetBehaviour.Die();
        }

        public override void OnNetworkDespawn()
        {
            if (IsServer == false)
                return;

            _targetBehaviour.DieCalled -= OnDieCalled;
            _targetBehaviour.ResurrectCalled -= OnResurrectCalled;
        }
    }
}
