/*
 * Builds a scrolling page of numbered legal clauses in code, and opens an outside copy of the same
 * text when asked. The constructor loads the XAML and then calls Load. Load shows the shared
 * progress ring reached through Package, yields briefly, and builds one Template_HeaderDetail per
 * section. For each section it assigns alternating Header and Detail views and then adds the
 * section to InfoPanel. Sublists, such as the list of bundled applications, are themselves
 * Template_HeaderDetail instances assigned as the Detail that follows a blank Header. One tap
 * recognizer is attached to the single link label in Section 8 and routes to Label_Click, which
 * checks that label's ClassId before launching the outside copy.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;
using System.Threading.Tasks;

namespace Solar {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Others_Policy : ContentPage {
        /// <summary>
        /// Exposes the panel that Load fills, so other code can reach the built sections through
        /// this page. It returns the same StackLayout instance on every read.
        /// </summary>
        public StackLayout RemoteDraw => InfoPanel;
        /// <summary>
        /// InitializeComponent has to run first because it creates InfoPanel and the other named
        /// XAML elements that Load writes to; calling Load before it would find InfoPanel unset.
        /// </summary>
        public Others_Policy() {
            InitializeComponent();
            // Load is async void, so the constructor returns as soon as Load reaches its first
            // await. The sections are then added by a later continuation, after the page object
            // already exists.
            Load();
        }
        /// <summary>
        /// Nothing here clears InfoPanel first, so every call appends the whole set of sections
        /// again below any that are already there.
        /// </summary>
        public async void Load()
        {
            // Turns the shared ring on before any layout work; the matching switch-off is the last
            // statement of this method.
            Package.ProgressRing.IsActive = true;
            // The short delay gives the UI thread a turn to draw the ring before the long
            // synchronous run of view creation below, which does not yield again.
            await Task.Delay(100);
            // One recognizer is created and attached only to the Section 8(3) link label; its
            // Tapped event is the only route into Label_Click shown here.
            var labeltap = new TapGestureRecognizer();
            labeltap.Tapped += Label_Click;

            // Each section follows the same pattern: a template with a title, then Header and
            // Detail assigned in alternation, header first, for each numbered clause, and finally
            // the template is appended to InfoPanel. The clause markers such as 1) are plain text,
            // so renumbering a clause means editing these strings by hand.
            var definitions = new Template_HeaderDetail { Title_Text = "Section 1 - Definitions" };
            // Header labels are centred horizontally, and both header and detail are top-aligned,
            // so a one-line marker sits at the top beside a detail that wraps over several lines.
            definitions.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "1)"
            };
            // The clause texts cross-reference one another by section and subsection number, as
            // Section 2(4) does here, so inserting or moving a clause means checking the
            // references held in other strings as well.
            definitions.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "\"Software\" and \"application\", regardless of capitalisation, refers to that in Section 2(4)."
            };
            // The layout depends on this strict header-then-detail alternation: every marker is
            // written immediately before the text it belongs to.
            definitions.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "2)"
            };
            definitions.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "\"You\" and \"your\", regardless of capitalisation, refer to the user(s) of this software."
            };
            definitions.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "3)"
            };
            definitions.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "\"We\" and \"us\", regardless of capitalisation, refer to the developer(s) of this software."
            };
            definitions.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "4)"
            };
            definitions.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "\"MAS\" is synonymous  and an abbreviation of \"Multi-Application Software\"."
            };
            // Added only after all its clauses are assigned; the order of sections on screen is
            // the order of these Add calls.
            InfoPanel.Children.Add(definitions);

            var relationship = new Template_HeaderDetail { Title_Text = "Section 2 - Relationship" };
            relationship.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "1)"
            };
            relationship.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "Multi-Application Software consists of the following smaller applications:"
            };
            // A Header label with no Text leaves the marker slot blank, so the nested list
            // assigned as Detail further down is paired with an empty marker instead of a number.
            // The nested template is built completely between this blank Header and that Detail.
            relationship.Header = new Label {
                VerticalOptions = LayoutOptions.Start
            };
            // Nested templates have no Title_Text and set ClearAnimation, unlike the top-level
            // sections. They are never added to InfoPanel directly, only through the parent's
            // Detail.
            var applications = new Template_HeaderDetail { ClearAnimation = true };
            // The lettered markers a) to l) give twelve items, each one a Header and Detail pair.
            applications.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "a)"
            };
            applications.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "Complex Number Calculator"
            };
            applications.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "b)"
            };
            applications.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "Matrix Arithmetic Operations"
            };
            applications.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "c)"
            };
            applications.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "Statistical Measurement and Number Processing"
            };
            applications.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "d)"
            };
            applications.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "System of Linear Equations"
            };
            applications.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "e)"
            };
            applications.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "Electromagnetic Wave Calculator"
            };
            applications.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "f)"
            };
            applications.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "Load Flow"
            };
            applications.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "g)"
            };
            applications.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "Medium-Distance Transmission Model"
            };
            applications.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "h)"
            };
            applications.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "Solar Calculator"
            };
            applications.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "i)"
            };
            applications.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "Wind Turbine Calculator"
            };
            applications.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "j)"
            };
            applications.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "Time Value of Money"
            };
            applications.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "k)"
            };
            applications.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "Hangman"
            };
            applications.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "l)"
            };
            applications.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "Pentago"
            };
            // Assigned only after all twelve lettered items are in place. This completes the pair
            // begun by the blank Header above, and clause numbering resumes at 2) below.
            relationship.Detail = applications;
            // After the nested list, numbering continues with ordinary header and detail pairs.
            relationship.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "2)"
            };
            relationship.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "We, may at times, distribute these smaller applications apart from Multi-Application Software. We intend that this document still governs these smaller applications."
            };
            relationship.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "3)"
            };
            // This text says subsection (4) states the intention of subsection (2), so the numbers
            // of clauses 2) and 4) must stay in step with it.
            relationship.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "You cannot invalidate this document just because the application name in question is different. For clarity, subsection (4) specifies the intention of subsection (2)."
            };
            relationship.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "4)"
            };
            relationship.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "Resolving Naming Discrepancy"
            };
            // Another blank Header, opening the nested naming list that belongs under clause 4)'s
            // title.
            relationship.Header = new Label {
                VerticalOptions = LayoutOptions.Start
            };
            // Two lettered items, a) and b), each state which product name the document is read
            // against.
            var naming = new Template_HeaderDetail { ClearAnimation = true };
            naming.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "a)"
            };
            naming.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "If you are using Solar Calculator on Multi-Application Software, this document applies based on Multi-Application Software."
            };
            naming.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "b)"
            };
            naming.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "If you are using Solar Calculator independent of Multi-Application Software, this document applies based on Solar Calculator."
            };
            // Closes the blank Header opened for clause 4), placing the naming list beneath the
            // line Resolving Naming Discrepancy.
            relationship.Detail = naming;
            InfoPanel.Children.Add(relationship);

            // Sections 3, 6 and 7 each hold a single numbered clause.
            var coverage = new Template_HeaderDetail { Title_Text = "Section 3 - Coverage" };
            coverage.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "1)"
            };
            coverage.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "This document specifies the legal rights and obligations about your usage of this software."
            };
            InfoPanel.Children.Add(coverage);

            // Four clauses, each a plain Header and Detail pair with no nesting.
            var general = new Template_HeaderDetail { Title_Text = "Section 4 - General" };
            general.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "1)"
            };
            general.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "We are not liable for losses incurred during the usage of this software."
            };
            general.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "2)"
            };
            general.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "We are not liable for losses incurred from the inability of using this software."
            };
            general.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "3)"
            };
            general.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "Information presented by this software may be inaccurate, incomplete, outdated or erroneous, and is for reference only."
            };
            general.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "4)"
            };
            general.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "This software is capable of operating out an internet connection. Any information that requires an internet connection will be unavailable."
            };
            InfoPanel.Children.Add(general);

            // Clause 3) ends by introducing a list, and the list of service providers follows
            // under a blank Header, as in Sections 2 and 9.
            var privacy = new Template_HeaderDetail { Title_Text = "Section 5 - Privacy" };
            privacy.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "1)"
            };
            // Clauses 1) and 2) describe location and personal data kept on the device; this page
            // does not read location itself, it only shows the text.
            privacy.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "This software stores your personal and geographical information, if any, in your device. We do not retrieve this information from your device."
            };
            privacy.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "2)"
            };
            privacy.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "This software uses your geographical location to display information inherent in it."
            };
            privacy.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "3)"
            };
            privacy.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "Third-party service providers may collect information inherent to your usage of this software. It depends on the software's operating platform. The operating platforms and their respective service providers are as follows:"
            };
            privacy.Header = new Label {
                VerticalOptions = LayoutOptions.Start
            };
            // This nested list has one lettered marker, ai), whose Detail names a provider.
            var providers = new Template_HeaderDetail { ClearAnimation = true };
            providers.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "ai)"
            };
            providers.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "Advertisements - Vungle"
            };
            // The blank Header here pairs with the description that follows, so the description
            // lines up under the ai) entry without a marker of its own.
            providers.Header = new Label {
                VerticalOptions = LayoutOptions.Start
            };
            providers.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "It collects the number of requests made for the service on a macro basis. We do not have access to individual requests."
            };
            // Completes the blank Header opened after clause 3).
            privacy.Detail = providers;
            InfoPanel.Children.Add(privacy);

            var email = new Template_HeaderDetail { Title_Text = "Section 6 - Electronic Mail" };
            email.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "1)"
            };
            email.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "Correspondence made via email is not available to any third party. Your email address and the contents of your email are confidential."
            };
            InfoPanel.Children.Add(email);

            var feedback = new Template_HeaderDetail { Title_Text = "Section 7 - Feedback" };
            feedback.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "1)"
            };
            feedback.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "You are not paid or given any ownership of this software for your ideas if implemented."
            };
            InfoPanel.Children.Add(feedback);

            // Clauses 1) and 2) refer forward to Section 9, and clause 3) holds the only
            // interactive element on the page.
            var availability = new Template_HeaderDetail { Title_Text = "Section 8 - Availability of this Document" };
            availability.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "1)"
            };
            availability.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "Subjected to Section 9, this document is available in this software."
            };
            availability.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "2)"
            };
            availability.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "Subjected to Section 9, this document is available at the URL stated in Section 8(3)."
            };
            availability.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "3)"
            };
            // ClassId C2 is the key Label_Click checks before launching; changing it here without
            // changing the check there makes a tap only show the ring briefly. Blue text marks the
            // label as a link, and unlike the other detail labels it sets no VerticalOptions.
            availability.Detail = new Label
            {
                ClassId = "C2",
                Text = "Click to view the MOST UPDATED COPY of this Terms of Use and Privacy Policy document",
                TextColor = Color.Blue,
                GestureRecognizers = { labeltap }
            };
            InfoPanel.Children.Add(availability);

            // Clauses 2) and 3) settle how Sections 8(1) and 8(2) are reconciled, so their
            // references rely on the numbering of Section 8 above.
            var variation = new Template_HeaderDetail { Title_Text = "Section 9 - Variation" };
            variation.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "1)"
            };
            // Clause 1) refers to a notice in a later update; this page itself shows no such
            // notice, only the Last Updated block at the end.
            variation.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "We may revise any terms and conditions stated in various parts of this document at any time. The software will contain a notice on its next update should such a revision occurs."
            };
            variation.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "2)"
            };
            variation.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "If Section 8(1) and 8(2) is inconsistent, Section 9(3) will give effect to the document which it decides."
            };
            variation.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "3)"
            };
            variation.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "Resolving Document Discrepancy"
            };
            // Blank Header for the nested discrepancy list, following the same pattern as Sections
            // 2 and 5.
            variation.Header = new Label {
                VerticalOptions = LayoutOptions.Start
            };
            // Items a) and b) split on whether installation happened before, or on or after, a
            // timestamp, so between them they cover every installation time. Item c) keeps updates
            // from counting as an install.
            var discrepancy = new Template_HeaderDetail { ClearAnimation = true };
            discrepancy.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "a)"
            };
            discrepancy.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "Section 8(1) supersedes Section 8(2) if software installation is before the timestamp in Section 8(2)."
            };
            discrepancy.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "b)"
            };
            discrepancy.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "Section 8(2) supersedes Section 8(1) if software installation is on or after the timestamp in Section 8(2)."
            };
            discrepancy.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "c)"
            };
            discrepancy.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "Updating this software does not constitute an install."
            };
            // Closes the blank Header, placing the discrepancy list under the line Resolving
            // Document Discrepancy.
            variation.Detail = discrepancy;
            InfoPanel.Children.Add(variation);

            // Two clauses. The second applies to one platform only, but it is shown on every
            // platform because nothing here checks the platform.
            var others = new Template_HeaderDetail { Title_Text = "Section 10 - Others" };
            others.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "1)"
            };
            others.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "Chapter 53B - Contracts (Rights of Third Parties) Act does not apply to this agreement. Only you and us will have any rights, including the right to enforce, under this agreement."
            };
            others.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "2)"
            };
            others.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "For software operating under the Universal Windows Platform, \"WINDOWS STORE -STANDARD APPLICATION LICENSE TERMS\" issued by Microsoft Corporation applies."
            };
            InfoPanel.Children.Add(others);

            // Three clauses; this is the last numbered section before the update notice.
            var agreement = new Template_HeaderDetail { Title_Text = "Section 11 - Entire Agreement" };
            agreement.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "1)"
            };
            agreement.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "This document forms the agreement between you and us and supersedes all previous agreements."
            };
            agreement.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "2)"
            };
            agreement.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "The laws of the Republic of Singapore will govern and construe this agreement. The courts of Singapore have exclusive jurisdiction to settle any dispute arising out of or in connection  this Agreement."
            };
            agreement.Header = new Label {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                Text = "3)"
            };
            agreement.Detail = new Label {
                VerticalOptions = LayoutOptions.Start,
                Text = "By installing or utilising this software, you agree to the terms and conditions specified in this document."
            };
            InfoPanel.Children.Add(agreement);

            // The closing block sets Title_Text and Description_Text instead of Header and Detail
            // pairs, so it shows a single statement rather than numbered clauses.
            InfoPanel.Children.Add(
                new Template_HeaderDetail
                {
                    Title_Text = "Last Updated",Description_Text = "01 May 2021, 2330H, Singapore Standard Time."
                }
                );
            // Switched off only after every section has been added, so the ring covers the whole
            // build.
            Package.ProgressRing.IsActive = false;
        }
        /// <summary>
        /// Runs when the link label is tapped. It mirrors Load: ring on, a short delay so the ring
        /// can appear, the work, then ring off.
        /// </summary>
        private async void Label_Click(object sender, EventArgs e) {
            Package.ProgressRing.IsActive = true;
            await Task.Delay(100);
            // sender is the tapped label, and only the label whose ClassId is C2 opens the outside
            // copy. TryOpenAsync from Xamarin.Essentials reports whether the URI could be opened,
            // and that result is not checked here, so a failed launch ends the same way as one
            // that succeeds.
            if ((sender as Label).ClassId == "C2")
                await Launcher.TryOpenAsync(new Uri("https://docs.google.com/document/d/POLICY_DOCUMENT_ID/edit?usp=sharing"));
            // Reached after the launch attempt completes, so the ring stays up while the platform
            // launcher is asked to open the page.
            Package.ProgressRing.IsActive = false;
        }
    }
}
