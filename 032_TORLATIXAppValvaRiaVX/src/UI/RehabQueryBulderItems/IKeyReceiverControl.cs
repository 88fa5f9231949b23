
namespace TORLATIX.App.ValvaRia.VX.UI.RehabQueryBulderItems
{
    /// <summary>
    /// Interface which enables Parameter values receive keyboard input from numpad.
    /// </summary>
    public interface IKeyReceiverControl
    {
        /// <summary>
        /// Finds and send to corresponding control character.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="c"></param>
        void FindControlByTextAndSendChar(string text, char c);

        /// <summary>
        /// Determines weither the follwing sign or word "wordToCheck" is displayed in the typed query is found or not.
        /// So the "BuilderWindow" will be able to decide to focus corresponding control based on user input.
        /// </summary>
        /// <param name="wordToCheck"></param>
        /// <returns></returns>
        bool FindWord(string wordToCheck);
    }
}
