/*
 * Writes a version label into a UI Text each time the component is enabled. The label holds the
 * game role and version, then the branch and commit when a branch name is set. When the game
 * service address differs from the production address, that address follows on a second line. The
 * label is kept in a static StringBuilder shared by all instances, so it is built once and then
 * reused.
 */
using System.Text;

using UnityEngine;
using UnityEngine.UI;

using LANREVAN.ModularSetup;
using LANREVAN.Network;

namespace Explain
{
    public class VersionInfoText : MonoBehaviour
    {
        private static readonly StringBuilder StringBuilder = new StringBuilder();

        [SerializeField] private Text text;
        [SerializeField] private ApplicationVersion version;
        [SerializeField] private StringVariable gameRole;

        [Header("Network")]
        [SerializeField] private StringVariable productieServiceAddress;

        [SerializeField] private NetworkDataSystem networkDataSystem;

        private void OnEnable()
        {
            if (!text)
            {
                Debug.LogError($"{this}: 'text' is not assigned");
                return;
            }

            if (!version)
            {
                text.text = "UNKNOWN";
                return;
            }

            // Only an empty builder is filled, so every later enable, on any instance, shows the
            // first text built.
            if (StringBuilder.Length == 0)
            {
                StringBuilder.Append(gameRole.value + " " + version.Version);
                if (!string.IsNullOrWhiteSpace(version.BranchName))
                {
                    StringBuilder.Append($", {version.BranchName} ({version.Commit})");
                }

                //Show connected address
                if (networkDataSystem.GameServiceAddress != productieServiceAddress.value)
                {
                    StringBuilder.AppendLine();
                    StringBuilder.Append(networkDataSystem.GameServiceAddress);
                }
            }
            text.text = StringBuilder.ToString();
        }
    }
}
