/*
 * Holds one row of option exercise data as strings for data binding, raising PropertyChanged
 * through Notify whenever a stored field is set through its property. Some properties are computed
 * from others and ignore assigned values. ID picks OPT_ID then STK_ID. PRODUCT resolves a display
 * name through TCoreAPI.Util.GetProductShowName. OPTHOLD_TYPE_string maps the hold type to a
 * localized label. The setters of the source fields also notify the names of the properties
 * computed from them so bindings refresh. The constructor writes the backing fields directly, so
 * constructing a row raises no notifications.
 */
using System;

using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using I4Framework;

namespace APPManager
{
    public class OptionExerciseData : INotifyPropertyChanged
    {
        /// <summary>
        /// Set to the row itself in the constructor and exposed through dataobj so a binding can
        /// reach the whole object.
        /// </summary>
        private object _dataobj;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is subscribed.
        /// </summary>
        protected void Notify(string propName)
        {
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
            }
        }
        #region publicproperty
        /// <summary>
        /// Always yields an empty string; assignments are discarded.
        /// </summary>
        public string RowTitle
        {
            get
            {
                return "";
            }
            set
            {
            }
        }

        /// <summary>
        /// Filled by the constructor but not exposed by any property.
        /// </summary>
        private string _TYPE = "";

        private string _ACCOUNT = "";
        public string ACCOUNT
        {
            get
            {
                return _ACCOUNT;
            }
            set
            {
                _ACCOUNT = value;
                Notify("ACCOUNT");
            }
        }

        private string _OPT_ID = "";
        public string OPT_ID
        {
            get
            {
                return _OPT_ID;
            }
            set
            {
                _OPT_ID = value;
                Notify("OPT_ID");
                // PRODUCT's getter reads OPT_ID, so it is re-announced alongside it.
                Notify("PRODUCT");
            }
        }
        private string _STK_ID = "";
        public string STK_ID
        {
            get
            {
                return _STK_ID;
            }
            set
            {
                _STK_ID = value;
                Notify("STK_ID");
                // PRODUCT also depends on STK_ID, so it is announced here too.
                Notify("PRODUCT");
            }
        }
        public string ID
        {
            get
            {
                // OPT_ID wins whenever it is non-empty; STK_ID is used only when OPT_ID is "", and
                // "" results when both are empty.
                if (OPT_ID != "")
                {
                    return OPT_ID;
                }
                if (STK_ID != "")
                {
                    return STK_ID;
                }
                return "";
            }
            set
            {

            }
        }
        private string _OPTHOLD_TYPE = "";
        public string OPTHOLD_TYPE
        {
            get
            {
                return _OPTHOLD_TYPE;
            }
            set
            {
                _OPTHOLD_TYPE = value;
                Notify("OPTHOLD_TYPE");
                // The label property is computed from OPTHOLD_TYPE, so bindings to it are
                // refreshed as well.
                Notify("OPTHOLD_TYPE_string");
            }
        }

        public string OPTHOLD_TYPE_string
        {
            get
            {
                //2：備兌
                //1：非備兌
                if (OPTHOLD_TYPE == "2")
                {
                    return I4Framework.Func.GetResource("OptionExerciseWindow.k04.1", "Covered").ToString();
                }
                return I4Framework.Func.GetResource("OptionExerciseWindow.k04.0", "Not Covered").ToString();
            }
            set
            {

            }
        }

        private string _EXERCISE_PRICE = "";
        public string EXERCISE_PRICE
        {
            get
            {
                return _EXERCISE_PRICE;
            }
            set
            {
                _EXERCISE_PRICE = value;
                Notify("EXERCISE_PRICE");
            }
        }

        private string _EXERCISE_AMOUNT = "";
        public string EXERCISE_AMOUNT
        {
            get
            {
                return _EXERCISE_AMOUNT;
            }
            set
            {
                _EXERCISE_AMOUNT = value;
                Notify("EXERCISE_AMOUNT");
            }
        }

        private string _EXEFROZEN_BALANCE = "";
        public string EXEFROZEN_BALANCE
        {
            get
            {
                return _EXEFROZEN_BALANCE;
            }
            set
            {
                _EXEFROZEN_BALANCE = value;
                Notify("EXEFROZEN_BALANCE");
            }
        }

        private string _SETTLE_AMOUNT = "";
        public string SETTLE_AMOUNT
        {
            get
            {
                return _SETTLE_AMOUNT;
            }
            set
            {
                _SETTLE_AMOUNT = value;
                Notify("SETTLE_AMOUNT");
            }
        }

        private string _SETTLE_BALANCE = "";
        public string SETTLE_BALANCE
        {
            get
            {
                return _SETTLE_BALANCE;
            }
            set
            {
                _SETTLE_BALANCE = value;
                Notify("SETTLE_BALANCE");
            }
        }

        public string PRODUCT
        {
            get
            {
                // Only one id is looked up: a non-empty OPT_ID is tried and STK_ID is not.
                // Example: OPT_ID "A" with an empty display name falls through and returns STK_ID,
                // not "A".
                if (OPT_ID != "")
                {
                    string _Result = TCoreAPI.Util.GetProductShowName(OPT_ID);
                    if (_Result != "")
                    {
                        return _Result;
                    }
                }
                else
                {
                    if (STK_ID != "")
                    {
                        string _Result = TCoreAPI.Util.GetProductShowName(STK_ID);
                        if (_Result != "")
                        {
                            return _Result;
                        }
                    }
                }
                // Reached when the lookup returned "" or both ids are empty, so the raw STK_ID
                // (possibly "") is shown.
                return STK_ID;
            }
            set
            {
            }
        }

        public object dataobj
        {
            get
            {
                return _dataobj;
            }
            // Stored without a change notification.
            set
            {
                _dataobj = value;
            }
        }

        #endregion

        public OptionExerciseData(string type, string account,
                string opt_id,
                string stk_id,
                string opthold_type,
                string exercise_price,
                string exercise_amount,
                string exefrozen_balance,
                string settle_amount,
                string settle_balance
            )
        {
            // Backing fields are assigned directly, bypassing Notify, since no binding can be
            // observing the row yet.
            _dataobj = this;
            _TYPE = type;
            _ACCOUNT = account;
            _OPT_ID = opt_id;
            _STK_ID = stk_id;
            _OPTHOLD_TYPE = opthold_type;
            _EXERCISE_PRICE = exercise_price;
            _EXERCISE_AMOUNT = exercise_amount;
            _EXEFROZEN_BALANCE = exefrozen_balance;
            _SETTLE_AMOUNT = settle_amount;
            _SETTLE_BALANCE = settle_balance;
        }
    }
}
