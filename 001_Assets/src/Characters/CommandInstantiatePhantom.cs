/*
 * Makes turning a character into a phantom an undoable command.
 */
using Characters;
using Characters.Mechas;
using UnityEngine;

namespace Characters
{
    public class CommandInstantiatePhantom : Command
    {
        CharacterBehaviour characterToInstantiatePhantom;
        bool hasInstantiatedPhantom;
        public CommandInstantiatePhantom(float _executeTime, CharacterBehaviour _characterToInstantiatePhantom) : base(_executeTime)
        {
            characterToInstantiatePhantom = _characterToInstantiatePhantom;
        }

        public override void Execute()
        {
            // The flag is passed by reference so the character can record whether a phantom was
            // actually made, and Revert undoes it only in that case.
            characterToInstantiatePhantom.SetCharacterAsPhantom(ref hasInstantiatedPhantom);
        }

        public override void Revert()
        {  
            if (hasInstantiatedPhantom)
            {
                characterToInstantiatePhantom.UnsetCharacterAsPhantom();
            }
        }

    }
}
