/*
 * Keeps a user's email and key as bindable properties; setting UserEmail also recomputes
 * IsNullOrEmpty so views can react to a missing email.
 */
using IxmeRen.Helper;

namespace IxmeRen.Model
{
    public class User : BindableBase
    {
        private bool _isNullOrEmpty;
        private string _userEmail;
        private string _userKey;

        public string UserEmail
        {
            get { return _userEmail; }
            set
            {
                _userEmail = value;
                // Runs before the UserEmail notification, so IsNullOrEmpty is already current when
                // listeners see the new email.
                IsNullOrEmpty = string.IsNullOrEmpty(_userEmail);
                RaisePropertyChanged(nameof(UserEmail));
            }
        }

        public string UserKey
        {
            get { return _userKey; }
            set
            {
                _userKey = value;
                RaisePropertyChanged(nameof(UserKey));
            }
        }

        /// <summary>
        /// Also settable directly, in which case it can disagree with UserEmail until the email is
        /// next set.
        /// </summary>
        public bool IsNullOrEmpty
        {
            get => _isNullOrEmpty;
            set
            {
                _isNullOrEmpty = value;
                RaisePropertyChanged(nameof(IsNullOrEmpty));
            }
        }
    }
}
