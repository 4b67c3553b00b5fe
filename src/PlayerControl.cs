/*
 * Each frame, turns keyboard presses into command values and hands them to an InputCommond
 * component on the same GameObject, which is looked up once in Awake. Every key is tested on its
 * own, so several keys pressed in one frame queue several commands, in the order the checks are
 * written. Space is read on both press and release, so the guard is held as a pair of open and
 * close commands rather than per-frame polling.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour {

    InputCommond _inputCommond;

    // Use this for initialization
    void Awake()
    {
        // GetComponent looks only on this GameObject; if none is there the field stays null and
        // Update discards every key.
        _inputCommond = transform.GetComponent<InputCommond>();
    }

    // Update is called once per frame
    void Update()
    {
        // While the pointer is over UI, the frame is skipped, so UI clicks never turn into
        // punches and keys are ignored too; only the release of Space still closes the guard.
        if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject() && !Input.GetKeyUp(KeyCode.Space))
            return;

        if (_inputCommond != null)
        {
            // Separate if statements rather than else-if, so Q and E pressed in the same frame add
            // CrossLeft and then HookLeft.
            if (Input.GetKeyDown(KeyCode.Q))
            {
                _inputCommond.AddInputCommond(CommondType.CrossLeft);
            }
            if (Input.GetKeyDown(KeyCode.W))
            {
                _inputCommond.AddInputCommond(CommondType.CrossRight);
            }
            if (Input.GetKeyDown(KeyCode.S))
            {
                _inputCommond.AddInputCommond(CommondType.MoveBehind);
            }
            if (Input.GetKeyDown(KeyCode.A))
            {
                _inputCommond.AddInputCommond(CommondType.MoveLeft);
            }
            if (Input.GetKeyDown(KeyCode.D))
            {
                _inputCommond.AddInputCommond(CommondType.MoveRight);
            }
            if (Input.GetKeyDown(KeyCode.E))
            {
                _inputCommond.AddInputCommond(CommondType.HookLeft);
            }
            if (Input.GetKeyDown(KeyCode.R))
            {
                _inputCommond.AddInputCommond(CommondType.HookRight);
            }
            if (Input.GetKeyDown(KeyCode.T))
            {
                _inputCommond.AddInputCommond(CommondType.UpHookLeft);
            }
            if (Input.GetKeyDown(KeyCode.Y))
            {
                _inputCommond.AddInputCommond(CommondType.UpHookRight);
            }
            if (Input.GetKeyDown(KeyCode.X))
            {
                _inputCommond.AddInputCommond(CommondType.Dodge);
            }
            // Holding Space adds nothing between these two frames; only the press and the release
            // each add one command.
            if (Input.GetKeyDown(KeyCode.Space))
            {
                _inputCommond.AddInputCommond(CommondType.GuardOpen);
            }
            if (Input.GetKeyUp(KeyCode.Space))
            {
                _inputCommond.AddInputCommond(CommondType.GuardClose);
            }
        }
    }
}
