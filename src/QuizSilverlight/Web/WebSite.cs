namespace QuizSilverlight.Web
{
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Windows.Ria;


    /// <summary>
    /// The WebSite entity.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/QuizSilverlight.Web")]
    public sealed class WebSite : global::System.Windows.Ria.Entity
    {
        
        #region Id_WebSite
        
        private int _id_WebSite;

        /// <summary>
        /// Gets or sets the Id_WebSite value.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.KeyAttribute()]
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
        
        #region Name_Site
        
        private string _name_Site;

        /// <summary>
        /// Gets or sets the Name_Site value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.DataAnnotations.StringLengthAttribute(50)]
        public string Name_Site
        {
            get
            {
                return this._name_Site;
            }
            set
            {
                if ((this._name_Site != value))
                {
                    this.ValidateProperty("Name_Site", value);
                    this.RaiseDataMemberChanging("Name_Site");
                    this._name_Site = value;
                    this.RaiseDataMemberChanged("Name_Site");
                }
            }
        }
        #endregion
        
        #region Participant
        
        private global::System.Windows.Ria.EntityCollection<Participant> _participant;

        /// <summary>
        /// Gets the collection of Participant entities for which this entity is a foreign key (FK)
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.AssociationAttribute("WebSite_Participant", "Id_WebSite", "Id_WebSite")]
        public global::System.Windows.Ria.EntityCollection<Participant> Participant
        {
            get
            {
                if ((this._participant == null))
                {
                    this._participant = new global::System.Windows.Ria.EntityCollection<Participant>(this, "Participant", this.FilterParticipant, this.AttachParticipant, this.DetachParticipant);
                }
                return this._participant;
            }
        }
        #endregion
        
        #region Question
        
        private global::System.Windows.Ria.EntityCollection<Question> _question;

        /// <summary>
        /// Gets the collection of Question entities for which this entity is a foreign key (FK)
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.AssociationAttribute("WebSite_Question", "Id_WebSite", "Id_WebSite")]
        public global::System.Windows.Ria.EntityCollection<Question> Question
        {
            get
            {
                if ((this._question == null))
                {
                    this._question = new global::System.Windows.Ria.EntityCollection<Question>(this, "Question", this.FilterQuestion, this.AttachQuestion, this.DetachQuestion);
                }
                return this._question;
            }
        }
        #endregion
        
        #region Lookup Methods

        /// <summary>
        /// Called when adding a Participant to the collection and sets the Entity Ref value.
        /// </summary>
        private void AttachParticipant(Participant entity)
        {
            entity.WebSite = this;
        }
        
        /// <summary>
        /// Called when removing a Participant from the collection and clears the Entity Ref value.
        /// </summary>
        private void DetachParticipant(Participant entity)
        {
            entity.WebSite = null;
        }
        
        /// <summary>
        /// Filter method to be used when trying to find child value in Participant
        /// </summary>
        private bool FilterParticipant(Participant entity)
        {
            return (entity.Id_WebSite == this.Id_WebSite);
        }
        
        /// <summary>
        /// Called when adding a Question to the collection and sets the Entity Ref value.
        /// </summary>
        private void AttachQuestion(Question entity)
        {
            entity.WebSite = this;
        }
        
        /// <summary>
        /// Called when removing a Question from the collection and clears the Entity Ref value.
        /// </summary>
        private void DetachQuestion(Question entity)
        {
            entity.WebSite = null;
        }
        
        /// <summary>
        /// Filter method to be used when trying to find child value in Question
        /// </summary>
        private bool FilterQuestion(Question entity)
        {
            return (entity.Id_WebSite == this.Id_WebSite);
        }
        #endregion

        /// <summary>
        /// Computes the primary key value.
        /// </summary>
        /// <returns>The primary key value.</returns>
        public override object GetIdentity()
        {
            return this._id_WebSite;
        }
    }
}
