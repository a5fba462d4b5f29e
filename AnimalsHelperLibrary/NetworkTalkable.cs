/*
 * Keeps the speech settings and speech actions of the sibling Talkable component in step between
 * server and clients. Settings travel through NetworkVariables. The server seeds them from its
 * Talkable on spawn and copies back any value that drifted during FixedUpdate, while clients
 * listen for value changes and write each new value into their own Talkable. Showing and hiding
 * text are one-off actions instead, relayed from Talkable events through ClientRpcs. Server and
 * client wire up different handlers, and OnNetworkDespawn removes the same set that each side
 * added.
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
    public class NetworkTalkable : NetworkBehaviour
    {
        #region Network Variables

        /// <summary>
        /// Replicated copies of Talkable's settings. Only the server writes them; clients read them
        /// through OnValueChanged.
        /// </summary>
        public NetworkVariable<float> Scale = new NetworkVariable<float>();

        public NetworkVariable<float> FadeTime = new NetworkVariable<float>();

        public NetworkVariable<bool> HideBubbleAtTheEndOfReplica = new NetworkVariable<bool>();

        public NetworkVariable<float> HideDelay = new NetworkVariable<float>();

        public NetworkVariable<bool> IsAnimateText = new NetworkVariable<bool>();

        public NetworkVariable<float> SpeechSpeed = new NetworkVariable<float>();

        public NetworkVariable<bool> ShowTextBubble = new NetworkVariable<bool>();

        public NetworkVariable<bool> BubbleLookAtPlayer = new NetworkVariable<bool>();

        #endregion

        private Talkable _targetBehaviour;

        public override void OnNetworkSpawn()
        {
            _targetBehaviour = GetComponent<Talkable>();

            // Seeded before the first FixedUpdate poll so the variables start from the server's
            // settings rather than their type defaults.
            if (IsServer)
            {
                Scale.Value = _targetBehaviour.Scale;
                FadeTime.Value = _targetBehaviour.FadeTime;
                HideBubbleAtTheEndOfReplica.Value = _targetBehaviour.HideBubbleAtTheEndOfReplica;
                HideDelay.Value = _targetBehaviour.HideDelay;
                IsAnimateText.Value = _targetBehaviour.IsAnimateText;
                SpeechSpeed.Value = _targetBehaviour.SpeechSpeed;
                ShowTextBubble.Value = _targetBehaviour.ShowTextBubble;
                BubbleLookAtPlayer.Value = _targetBehaviour.BubbleLookAtPlayer;

                _targetBehaviour.ShowTextCalled += OnShowTextCalled;
                _targetBehaviour.HideTextCalled += OnHideTextCalled;
            }
            else
            {
                // Clients never write the variables. Each handler pushes the new value into the
                // local Talkable so its behaviour follows the server's.
                Scale.OnValueChanged += OnScaleChanged;
                FadeTime.OnValueChanged += OnFadeTimeChanged;
                HideBubbleAtTheEndOfReplica.OnValueChanged += OnHideBubbleChanged;
                HideDelay.OnValueChanged += OnHideDelayChanged;
                IsAnimateText.OnValueChanged += OnAnimateTextChanged;
                SpeechSpeed.OnValueChanged += OnSpeechSpeedChanged;
                ShowTextBubble.OnValueChanged += OnShowTextBubbleChanged;
                BubbleLookAtPlayer.OnValueChanged += OnBubbleLookAtPlayerChanged;
            }
        }

        private void OnHideTextCalled()
        {
            HideTextClientRpc();
        }

        private void OnShowTextCalled(string header, string message)
        {
            ShowTextClientRpc(header, message);
        }

        #region ClientRPC Method

        [ClientRpc]
        private void ShowTextClientRpc(string header, string message)
        {
            // Skipped on a host, which already handled the text itself. SayText receives message
            // first and then header, the reverse of this RPC's parameter order.
            if (IsServer == false)
                _targetBehaviour.SayText(message, header);
        }

        [ClientRpc]
        private void HideTextClientRpc()
        {
            // Uses the same host check as ShowTextClientRpc, so only pure clients stop their local
            // speech here.
            if (IsServer == false)
                _targetBehaviour.StopSpeaking();
        }

        #endregion

        #region OnValueChanged Method

        /// <summary>
        /// previousValue is ignored, and only the latest value is applied to Talkable.
        /// </summary>
        private void OnBubbleLookAtPlayerChanged(bool previousValue, bool newValue)
        {
            _targetBehaviour.BubbleLookAtPlayer = newValue;
        }

        private void OnShowTextBubbleChanged(bool previousValue, bool newValue)
        {
            _targetBehaviour.ShowTextBubble = newValue;
        }

        private void OnSpeechSpeedChanged(float previousValue, float newValue)
        {
            _targetBehaviour.SpeechSpeed = newValue;
        }

        private void OnAnimateTextChanged(bool previousValue, bool newValue)
        {
            _targetBehaviour.IsAnimateText = newValue;
        }

        private void OnHideDelayChanged(float previousValue, float newValue)
        {
            _targetBehaviour.HideDelay = newValue;
        }

        private void OnHideBubbleChanged(bool previousValue, bool newValue)
        {
            _targetBehaviour.HideBubbleAtTheEndOfReplica = newValue;
        }

        private void OnFadeTimeChanged(float previousValue, float newValue)
        {
            _targetBehaviour.FadeTime = newValue;
        }

        private void OnScaleChanged(float previousValue, float newValue)
        {
            _targetBehaviour.Scale = newValue;
        }

        #endregion

        /// <summary>
        /// Polls every physics step for settings changed on the server after spawn. Without it,
        /// clients would keep only the values seeded in OnNetworkSpawn.
        /// </summary>
        private void FixedUpdate()
        {
            if (IsServer == false)
                return;
            
            // Floats are compared with a 0.001 tolerance, so tiny differences cause no write. For
            // example, 1.0 against 1.0005 is left alone, while 1.0 against 1.002 is copied.
            if (Mathf.Abs(_targetBehaviour.Scale - Scale.Value) > 0.001f)
            {
                Scale.Value = _targetBehaviour.Scale;
            }

            if (Mathf.Abs(_targetBehaviour.FadeTime - FadeTime.Value) > 0.001f)
            {
                FadeTime.Value = _targetBehaviour.FadeTime;
            }

            // Bools need no tolerance, so any mismatch is copied.
            if (_targetBehaviour.HideBubbleAtTheEndOfReplica != HideBubbleAtTheEndOfReplica.Value)
            {
                HideBubbleAtTheEndOfReplica.Value = _targetBehaviour.HideBubbleAtTheEndOfReplica;
            }

            if (Mathf.Abs(_targetBehaviour.HideDelay - HideDelay.Value) > 0.001f)
            {
                HideDelay.Value = _targetBehaviour.HideDelay;
            }

            if (_targetBehaviour.IsAnimateText != IsAnimateText.Value)
            {
                IsAnimateText.Value = _targetBehaviour.IsAnimateText;
            }

            if (Mathf.Abs(_targetBehaviour.SpeechSpeed - SpeechSpeed.Value) > 0.001f)
            {
                SpeechSpeed.Value = _targetBehaviour.SpeechSpeed;
            }

            if (_targetBehaviour.ShowTextBubble != ShowTextBubble.Value)
            {
                ShowTextBubble.Value = _targetBehaviour.ShowTextBubble;
            }

            if (_targetBehaviour.BubbleLookAtPlayer != BubbleLookAtPlayer.Value)
            {
                BubbleLookAtPlayer.Value = _targetBehaviour.BubbleLookAtPlayer;
            }
        }

        public override void OnNetworkDespawn()
        {
            // Uses the same IsServer test as OnNetworkSpawn, so each side removes exactly the
            // handlers it added there.
            if (IsServer)
            {
                _targetBehaviour.ShowTextCalled -= OnShowTextCalled;
                _targetBehaviour.HideTextCalled -= OnHideTextCalled;
            }
            else
            {
                Scale.OnValueChanged -= OnScaleChanged;
                FadeTime.OnValueChanged -= OnFadeTimeChanged;
                HideBubbleAtTheEndOfReplica.OnValueChanged -= OnHideBubbleChanged;
                HideDelay.OnValueChanged -= OnHideDelayChanged;
                IsAnimateText.OnValueChanged -= OnAnimateTextChanged;
                SpeechSpeed.OnValueChanged -= OnSpeechSpeedChanged;
                ShowTextBubble.OnValueChanged -= OnShowTextBubbleChanged;
                BubbleLookAtPlayer.OnValueChanged -= OnBubbleLookAtPlayerChanged;
            }
        }
    }
}
