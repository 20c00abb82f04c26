/*
 * Client-side participant record exchanged with the quiz service, carrying first and last name,
 * phone, its own key and its website's key. Both names and the phone are required and capped at 50
 * characters, and the phone must also match a two, three and three digit layout separated by
 * single spaces. Each scalar setter ignores an unchanged value, validates the new one, then writes
 * the field between changing and changed notifications. The WebSite reference and the site's
 * Participant collection are kept in step by the reference setter and the site's attach and detach
 * callbacks, with Id_WebSite updated alongside.
 */
namespace QuizSilverlight.Web
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Windows.Ria;


    /// <summary>
    /// The Participant entity.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/QuizSilverlight.Web")]
    public sealed class Participant : global::System.Windows.Ria.Entity
    {
        
        #region FirstName
        
        /// <summary>
        /// Required rejects null or empty input. The display metadata places this field in the
        /// "Name" group with LastName.
        /// </summary>
        private string _firstName;

        /// <summary>
        /// Gets or sets the FirstName value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Description="Votre prénom", GroupName="Name", Name="First Name")]
        [global::System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [global::System.ComponentModel.DataAnnotations.StringLengthAttribute(50)]
        public string FirstName
        {
            get
            {
                return this._firstName;
            }
            set
            {
                // String != compares contents, so re-entering the same name returns early with no
                // validation and no notifications.
                if ((this._firstName != value))
                {
                    // Required and the 50-character limit are checked here, before the changing
                    // notification and the field write.
                    this.ValidateProperty("FirstName", value);
                    this.RaiseDataMemberChanging("FirstName");
                    this._firstName = value;
                    this.RaiseDataMemberChanged("FirstName");
                }
            }
        }
        #endregion
        
        #region Id_Participant
        
        /// <summary>
        /// Primary key, returned by GetIdentity.
        /// </summary>
        private int _id_Participant;

        /// <summary>
        /// Gets or sets the Id_Participant value.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.KeyAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Id_Participant
        {
            get
            {
                return this._id_Participant;
            }
            set
            {
                if ((this._id_Participant != value))
                {
                    this.ValidateProperty("Id_Participant", value);
                    this.RaiseDataMemberChanging("Id_Participant");
                    this._id_Participant = value;
                    this.RaiseDataMemberChanged("Id_Participant");
                }
            }
        }
        #endregion
        
        #region Id_WebSite
        
        /// <summary>
        /// Foreign key to the website. The WebSite setter keeps it equal to the site's Id_WebSite
        /// and sets it to 0 when the reference is cleared, and FilterWebSite compares against it.
        /// </summary>
        private int _id_WebSite;

        /// <summary>
        /// Gets or sets the Id_WebSite value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Id_WebSite
        {
            get
            {
                return this._id_WebSite;
            }
            set
            {
                if ((this._id_WebSite != value))
                {
                    this.ValidateProperty("Id_WebSite", value);
                    this.RaiseDataMemberChanging("Id_WebSite");
                    this._id_WebSite = value;
                    this.RaiseDataMemberChanged("Id_WebSite");
                }
            }
        }
        #endregion
        
        #region LastName
        
        /// <summary>
        /// Same rules as FirstName: required, at most 50 characters, and in the same display group.
        /// </summary>
        private string _lastName;

        /// <summary>
        /// Gets or sets the LastName value.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Description="Votre nom", GroupName="Name", Name="Last Name")]
        [global::System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.DataAnnotations.StringLengthAttribute(50)]
        public string LastName
        {
            get
            {
                return this._lastName;
            }
            set
            {
                if ((this._lastName != value))
                {
                    this.ValidateProperty("LastName", value);
                    this.RaiseDataMemberChanging("LastName");
                    this._lastName = value;
                    this.RaiseDataMemberChanged("LastName");
                }
            }
        }
        #endregion
        
        #region Phone
        
        /// <summary>
        /// Checked against the pattern, "12 345 678" passes, while "12345678" and "12 345 6789"
        /// fail, because the anchors and single spaces fix the exact layout.
        /// </summary>
        private string _phone;

        /// <summary>
        /// Gets or sets the Phone value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Description="Numéro de téléphone de la forme ## ### ###", Name="Phone")]
        [global::System.ComponentModel.DataAnnotations.RegularExpressionAttribute("^\\d\\d\\ \\d\\d\\d\\ \\d\\d\\d$", ErrorMessage="Le numéro de téléphone n\'est pas valide.  Veuillez entrer un numéro de téléphone de l" +
            "a forme suivante ## ### ###")]
        [global::System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [global::System.ComponentModel.DataAnnotations.StringLengthAttribute(50)]
        public string Phone
        {
            get
            {
                return this._phone;
            }
            set
            {
                if ((this._phone != value))
                {
                    // Required, StringLength and the digit pattern are all checked here, before
                    // any notification or write.
                    this.ValidateProperty("Phone", value);
                    this.RaiseDataMemberChanging("Phone");
                    this._phone = value;
                    this.RaiseDataMemberChanged("Phone");
                }
            }
        }
        #endregion
        
        #region WebSite
        
        /// <summary>
        /// Created lazily by the WebSite getter. Because the setter reads WebSite first, this field
        /// is non-null by the time the setter uses it.
        /// </summary>
        private global::System.Windows.Ria.EntityRef<WebSite> _webSite;
        
        /// <summary>
        /// Gets or sets the WebSite entity for which this entity is the foreign key (FK)
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.AssociationAttribute("WebSite_Participant", "Id_WebSite", "Id_WebSite", IsForeignKey=true)]
        public WebSite WebSite
        {
            get
            {
                if ((this._webSite == null))
                {
                    // The reference finds its entity through FilterWebSite, which matches on
                    // Id_WebSite.
                    this._webSite = new global::System.Windows.Ria.EntityRef<WebSite>(this, "WebSite", this.FilterWebSite);
                }
                return this._webSite.Entity;
            }
            set
            {
                // Reading through the getter ensures _webSite exists before the steps below touch
                // it.
                WebSite previous = this.WebSite;
                if ((previous != value))
                {
                    this.ValidateProperty("WebSite", value);
                    if ((previous != null))
                    {
                        // Clearing the reference before removal matters. Remove calls the site's
                        // DetachParticipant, which sets WebSite to null again, and that nested
                        // call then sees previous already null and stops.
                        this._webSite.Entity = null;
                        previous.Participant.Remove(this);
                    }
                    if ((value != null))
                    {
                        // For example, assigning a site whose Id_WebSite is 3 sets this
                        // participant's Id_WebSite to 3 through its own validating setter.
                        this.Id_WebSite = value.Id_WebSite;
                    }
                    else
                    {
                        // Clearing the reference resets the key to 0.
                        this.Id_WebSite = default(int);
                    }
                    // Set before the Add below, so the site's AttachParticipant, which assigns
                    // WebSite back to this, sees no change and does nothing.
                    this._webSite.Entity = value;
                    if ((value != null))
                    {
                        value.Participant.Add(this);
                    }
                    // Only a property-changed notification is raised for the reference. The key
                    // change above raised its own data-member notifications.
                    this.RaisePropertyChanged("WebSite");
                }
            }
        }
        #endregion
        
        #region Lookup Methods

        /// <summary>
        /// Filter method to be used when trying to resolve the WebSite entity for which this entity is the foreign key (FK)
        /// </summary>
        private bool FilterWebSite(WebSite entity)
        {
            // For example, a participant with Id_WebSite 3 resolves to the loaded site whose key
            // is 3.
            return (entity.Id_WebSite == this.Id_WebSite);
        }
        #endregion

        /// <summary>
        /// Computes the primary key value.
        /// </summary>
        /// <returns>The primary key value.</returns>
        public override object GetIdentity()
        {
            // Identity is the boxed primary key, so two participants with equal Id_Participant
            // share one identity.
            return this._id_Participant;
        }
    }
}
