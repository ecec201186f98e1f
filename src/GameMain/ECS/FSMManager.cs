using System;
using System.Collections.Generic;
using GameMain.ECS.Common;

namespace GameMain.ECS
{
    /// <summary>
    /// FSMs are keyed by the TypeNamePair of their first state's type; IsHasFSM and DestoryFSM take
    /// that type.
    /// </summary>
    public class FSMManager : Node, IFSMManager
    {
        private Dictionary<TypeNamePair, IFSM> _DictFSM = new Dictionary<TypeNamePair, IFSM>();
        private List<IFSM> _ListFSM = new List<IFSM>();

        public int FSMCount
        {
            get
            {
                return _DictFSM.Count;
            }
        }


        public bool IsHasFSM(Type _type)
        {
            return _DictFSM.ContainsKey(new TypeNamePair(_type));
        }
        public IFSM CreateFSM(params IFSMState[] states)
        {
            // Returns null for no states, a first state type already keying an FSM, or a duplicate
            // state type. Each state's OnInit runs right after it is added, so earlier states are
            // already initialized when a duplicate aborts.
            if (states == null || states.Length < 1)
            {
                return null;
            }

            TypeNamePair fsmKey = new TypeNamePair(states[0].StateType);
            if (_DictFSM.ContainsKey(fsmKey))
            {
                Printer.sException("FSM:{0} is already exist.", fsmKey);
                return null;
            }

            IFSM fsm = new FSM();
            foreach (IFSMState state in states)
            {
                if (!fsm.AddState(state.StateType, state))
                {
                    Printer.sException("FSM:{0} state:{1} is already exist.", fsm.FSMType.Name, state.StateType.Name);
                    return null;
                }
                state.OnInit(fsm);
            }

            _DictFSM.Add(fsmKey, fsm);
            return fsm;


        }

        public void Update(float elapseDelta, float realElapseDelta)
        {
            // Updates run over a snapshot list. An FSM that creates or destroys FSMs during its
            // update then does not break enumeration of the dictionary.
            _ListFSM.Clear();
            if (_DictFSM.Count > 0)
            {
                foreach (var c in _DictFSM)
                {
                    _ListFSM.Add(c.Value);
                }
                foreach (IFSM fsm in _ListFSM)
                {
                    fsm.Update(elapseDelta, realElapseDelta);
                }
            }
        }
        public void DestoryFSM(Type _type)
        {
            TypeNamePair fsmKey = new TypeNamePair(_type);
            IFSM fsm;
            // An unknown type does nothing. Destroy runs before the entry is removed.
            if (_DictFSM.TryGetValue(fsmKey, out fsm))
            {
                fsm.Destroy();
                _DictFSM.Remove(fsmKey);
            }


        }

    }
}
