/*
 * Abstract state machine base with a settable name. FullName joins the owner type and that name,
 * e.g. Game.Player with "Move" gives Game.Player.Move.
 */
using System;

namespace GameMain.ECS.Common
{
    public abstract class FSMBase : Node
    {
        private string _Name;

        public abstract Type OwnerType { get;}
        public abstract int FSMStateCount { get; }

        public string FSMName
        {
            get { return _Name; }
            set { _Name = value; }
        }
        
        public string FullName
        {
            get { return new TypeNamePair(OwnerType, FSMName).ToString(); }
        }

    }
}
