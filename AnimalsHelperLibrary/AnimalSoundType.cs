/*
 * Names the sounds an animal can make; each value indexes Audioble.clips.
 */
namespace AnimalsHelperLibrary
{
    public enum AnimalSoundType
    {
        Roar
    }
}
