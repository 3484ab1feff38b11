/*
 * Two-choice dialog with a bool result: Switch stores true and Cancel stores false in _result,
 * then each closes the dialog.
 */
using UnityEngine;

    public class ConflictDialog: BaseView<bool, bool>
        {

            public ConflictDialog () : base() {

            }

            public override void Configure(bool data)
            {
                base.Configure(data);
            }
            public override void OnDisplay()
            {

            }


            public override void WillDestroy()
            {

            }

            public void Switch()
            {
                // The choice is stored before Close runs, so it is already set while the dialog
                // closes.
                this._result = true;
                this.Close();
            }

            public void Cancel()
            {
                this._result = false;
                this.Close();
            }
        }
