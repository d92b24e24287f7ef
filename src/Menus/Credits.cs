using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;

namespace LanvaVik.Menus
{
    // the credits page: a page like Learn to play's, with B back to the main menu
    class Credits : LearnToPlay
    {
        /// <summary>
        /// Only the page texture differs. Update, Draw and the B-to-main-menu behaviour all come
        /// from the base class.
        /// </summary>
        public Credits(ContentManager Content, AudioEngine audioEngine, WaveBank waveBank, SoundBank soundBank, AudioCategory musicCategory, AudioCategory soundCategory, int screenWidth, int screenHeight)
            : base(Content, audioEngine, waveBank, soundBank, musicCategory, soundCategory, screenWidth, screenHeight, "menusprites/credits")
        {
        }
    }
}
