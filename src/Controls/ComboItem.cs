/*
 * Pairs the stored value with the displayed text of one combo option. Equality compares only
 * Value, so two items with the same value and different text are equal.
 */
namespace ConfigurationManagementClient.Controls {
    public class ComboItem {
        private string value;
        private string text;

        public ComboItem(string value, string text) {
            this.value = value;
            this.text = text;
        }

        public string Value {
            get { return value; }
            set { this.value = value; }
        }

        public string Text {
            get { return text; }
            set { text = value; }
        }

        public override bool Equals(object obj) {
            if (!(obj is ComboItem)) {
                return false;
            }
            else if (((ComboItem)obj).Value.Equals(this.value)) {
                return true;
            }
            else {
                return false;
            }
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }
    }
}
