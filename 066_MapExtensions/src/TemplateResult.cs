/*
 * Immutable pair of subject and body text, both empty strings by default.
 */
namespace Map.Extensions {
    public class TemplateResult {
        public string Subject { get; }
        public string Body { get; }
        public TemplateResult(string subj = "", string body = "") {
            Subject = subj;
            Body = body;
        }
    }
}
