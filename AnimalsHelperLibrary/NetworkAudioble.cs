/*
 * Mirrors sound playback of the sibling Audioble component from the server to remote clients. On
 * spawn the server subscribes to the component's three playback events, and each handler turns its
 * event into a matching ClientRpc. Clients that are not also the server then call the same
 * playback method on their own Audioble. Subscriptions are removed on despawn, so spawn and
 * despawn must pair up.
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
    public partial class NetworkAudioble : NetworkBehaviour
    {
        private Audioble _targetBehaviour;

        public override void OnNetworkSpawn()
        {
            // Looked up on every peer, because both the server-side event handlers and the
            // client-side RPC bodies use it.
            _targetBehaviour = GetComponent<Audioble>();

            // Only the server listens to local audio events; clients act only on the RPCs they
            // receive.
            if (IsServer == false)
                return;

            _targetBehaviour.PlayOneShootCalled += OnPlayOneShootCalled;
            _targetBehaviour.PlayLoopedCalled += OnPlayLoopedCalled;
            _targetBehaviour.StopCalled += OnStopCalled;
        }

        private void OnStopCalled()
        {
            StopClientRpc();
        }

        private void OnPlayLoopedCalled(AnimalSoundType type)
        {
            PlayLoopedClientRpc(type);
        }

        private void OnPlayOneShootCalled(AnimalSoundType type)
        {
            PlayOneShootClientRpc(type);
        }

        [ClientRpc]
        private void PlayOneShootClientRpc(AnimalSoundType type)
        {
            // A host is both server and client and also runs its own ClientRpc, but it already
            // played the sound locally, so it skips it here to avoid playing twice.
            if (IsServer == false)
                _targetBehaviour.PlayAudioOneShot(type);
        }

        [ClientRpc]
        private void PlayLoopedClientRpc(AnimalSoundType type)
        {
            if (IsServer == false)
                _targetBehaviour.PlayAudioLooped(type);
        }

        [ClientRpc]
        private void StopClientRpc()
        {
            if (IsServer == false)
                _targetBehaviour.StopAudio();
        }

        public override void OnNetworkDespawn()
        {
            if (IsServer == false)
                return;

            _targetBehaviour.PlayOneShootCalled -= OnPlayOneShootCalled;
            _targetBehaviour.PlayLoopedCalled -= OnPlayLoopedCalled;
            _targetBehaviour.StopCalled -= OnStopCalled;
        }
    }
}
